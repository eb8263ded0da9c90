/*
 * Base for view models: it holds the loading and offline flags, and subclasses raise
 * PropertyChanged for their own properties through SetProperty.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NextGenApp.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        bool isLoading;
        public bool IsLoading
        {
            get { return isLoading; }
            set { SetProperty(ref isLoading, value); }
        }

        /// <summary>
        /// True shows the page's Offline panel.
        /// </summary>
        bool isSeen;
        public bool IsSeen
        {
            get { return isSeen; }
            set { SetProperty(ref isSeen, value); }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged every time, even when the value is
        /// unchanged; CallerMemberName fills in the calling property's name.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
