/*
 * About page whose button opens the company's site in the system browser and whose back button
 * returns to the home page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

using NextGenApp.Views;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUsView : ContentPage
    {
        public AboutUsView()
        {
            InitializeComponent();
            Title = "About Us";
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("http://www.consultancy.example/about-us.html"));
        }

        protected override bool OnBackButtonPressed()
        {
            // Swaps the shared menu's detail for a new home page; returning true stops the default
            // back navigation.
            App.mainView.Detail = new NavigationPage(new HomeView());
            return true;
        }
    }
}
