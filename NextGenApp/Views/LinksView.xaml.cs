/*
 * Page of links: a tapped StackLayout opens the address held in its ClassId, and the back button
 * swaps the main detail page for a fresh home page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NextGenApp.Views
{
    /// <summary>
    /// ContentPage for Links view.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinksView : ContentPage
    {
        public LinksView()
        {
            InitializeComponent();
            this.Title = "Useful Links";
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var stackController = sender as StackLayout;
            // Taps from any other sender type are ignored.
            if (stackController == null)
                return;

            Device.OpenUri(new Uri(stackController.ClassId));
        }

        protected override bool OnBackButtonPressed()
        {
            App.mainView.Detail = new NavigationPage(new HomeView());
            // Returning true stops the default back navigation.
            return true;
        }
    }
}
