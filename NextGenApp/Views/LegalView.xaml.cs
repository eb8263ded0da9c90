/*
 * Shows a legal information page whose back button replaces the main view's detail with a new home
 * page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LegalView : ContentPage
    {
        public LegalView()
        {
            InitializeComponent();
           
            this.Title = "Legal Information";
        }

        protected override bool OnBackButtonPressed()
        {
            App.mainView.Detail = new NavigationPage(new HomeView());
        
            // Returning true consumes the press, so default back navigation doesn't also run.
            return true;
        }
    }
}
