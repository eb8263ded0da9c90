/*
 * Shows a menu beside a detail area; choosing an entry creates a page of its target type, shows it
 * in a fresh navigation stack and closes the menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenApp.Models;

namespace NextGenApp.Views
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : MasterDetailPage
    {
        public MainView()
        {
            InitializeComponent();
            masterPage.ListView.ItemSelected += OnItemSelected;
        }

        public MainView(Page page)
        {
            InitializeComponent();

            Detail = new NavigationPage(page);
            masterPage.ListView.ItemSelected += OnItemSelected;
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterPageItem;
            // Clearing the selection re-raises this event with a null item, which this check
            // skips.
            if (item != null)
            {
                Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
                masterPage.ListView.SelectedItem = null;
                IsPresented = false;
            }
        }
    }
}
