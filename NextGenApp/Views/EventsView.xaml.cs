/*
 * A page bound to a new EventsViewModel whose back button swaps App.mainView's Detail for a fresh
 * HomeView page rather than navigating back.
 */
using NextGenApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsView : ContentPage
    {
        public EventsView()
        {
            InitializeComponent();
            this.BindingContext = new EventsViewModel();
            Title = "Key Dates";
        }

        protected override bool OnBackButtonPressed()
        {
            App.mainView.Detail = new NavigationPage(new HomeView());
            // Returning true marks the press as handled, so Xamarin.Forms skips its default back
            // navigation.
            return true;
        }
    }
}
