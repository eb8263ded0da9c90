/*
 * Binds the home page to a HomeViewModel, fills the carousel with three items that each hold an
 * image, a label and a link, reloads view-model data each time the page appears, and opens a link
 * from a tapped layout.
 */
using NextGenApp.Models;
using NextGenApp.ViewModels;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : ContentPage
    {
        /// <summary>
        /// The same instance serves as binding context and loads its data on each appearance.
        /// </summary>
        HomeViewModel _viewmodel = new HomeViewModel();
        public HomeView()
        {
            InitializeComponent();
            BindingContext = _viewmodel;
            Title = "Home";
            var zoos = new ObservableCollection<Zoo>
            {
                 new Zoo
                 {
                     ImageUrl = "slider1.jpg",
                     Name = "Watch Video",
                     Url = "https://www.youtube.com/watch?v=AeOMJw6N-6o",
                 },
                 new Zoo
                 {
                     ImageUrl = "slider2.jpg",
                     Name = "Watch Video",
                     Url = "https://www.youtube.com/watch?v=FgkQk8cPPNg"
                 },
                 new Zoo
                 {
                     ImageUrl = "slider3.jpg",
                     Name = "Watch Video",
                     Url = " https://www.youtube.com/watch?v=ZTOwnOt6NTY",
                 }
             };
            CarouselZoos.ItemsSource = zoos;
        }
        /// <summary>
        /// The load is awaited after base.OnAppearing, so it reruns every time the page appears.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await _viewmodel.facebookData();
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // ClassId must hold an absolute URI string, or new Uri throws.
            Device.OpenUri(new Uri((sender as StackLayout).ClassId));
        }
    }
}
