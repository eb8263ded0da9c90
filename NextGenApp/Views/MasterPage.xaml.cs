/*
 * Builds the side menu's six entries, each pairing a title and icon with the page type it opens,
 * and exposes the list so a hosting page can react to selections. A tap handler clears the stored
 * credentials through App.CredentialsService, sets the app state to "off" and replaces the whole
 * main page with AuthenticateView.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenApp.Models;


namespace NextGenApp.Views
{  
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterPage : ContentPage
	{
        /// <summary>
        /// Exposes the XAML-named list so the containing page can subscribe to its selection event.
        /// </summary>
        public ListView ListView { get { return listView; } }

        public MasterPage ()
		{
			InitializeComponent ();
            var masterPageItems = new List<MasterPageItem>();

            // Each TargetType needs a public parameterless constructor, because the host creates
            // it through Activator and casts the result to Page.
            masterPageItems.Add(new MasterPageItem
            {
                Title = "Home",
                IconSource = "home.png",
                TargetType = typeof(HomeView)
            });

            masterPageItems.Add(new MasterPageItem
            {
                Title = "Key Dates",
                IconSource = "event.png",
                TargetType = typeof(EventsView)
            });

            masterPageItems.Add(new MasterPageItem
            {
                Title = "Tips",
                IconSource = "tip.png",
                TargetType = typeof(TipsView)
            });

            masterPageItems.Add(new MasterPageItem
            {
                Title = "Useful Links",
                IconSource = "unlink.png",
                TargetType = typeof(LinksView)
            });

            masterPageItems.Add(new MasterPageItem
            {
                Title = "Legal Information",
                IconSource = "information.png",
                TargetType = typeof(LegalView)
            });

            masterPageItems.Add(new MasterPageItem
            {
                Title = "About Us",
                IconSource = "aboutus.png",
                TargetType = typeof(AboutUsView)
            });

            listView.ItemsSource = masterPageItems;
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            App.CredentialsService.DeleteCredentials();
            App.currentState = "off";
            Application.Current.MainPage = new AuthenticateView();
        }
    }
}
