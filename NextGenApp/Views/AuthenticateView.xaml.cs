/*
 * Login page code-behind that builds the XAML layout, binds a LoginViewModel that receives this
 * page's navigation, and handles taps that open external social-media pages in the system browser.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenApp.ViewModels;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticateView : ContentPage
    {
        public AuthenticateView()
        {
            InitializeComponent();
            // Passing Navigation lets the view model push or pop pages itself.
            BindingContext = new LoginViewModel(this.Navigation);
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.facebook.com/examplecompany/"));
        }

        /// <summary>
        /// Same pattern as the handler above, for a second social link.
        /// </summary>
        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
			Device.OpenUri(new Uri("https://twitter.com/examplecompany"));
        }
    }
}
