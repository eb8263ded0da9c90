/*
 * Picks the app's first page from whether stored credentials exist: with them, the shared MainView
 * menu, optionally opened on tips or events; without them, an authentication page. Static members
 * hold app-wide state: the mobile service client, a login state string, the MainView whose Detail
 * other pages replace, and platform services fetched lazily from DependencyService.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.WindowsAzure.MobileServices;

using NextGenApp.Helpers;
using NextGenApp.Interfaces;
using NextGenApp.Views;

namespace NextGenApp
{
    public partial class App : Application
    {

        /// <summary>
        /// Created once when the App type is first used, and shared by every caller through this
        /// static field.
        /// </summary>
        public static MobileServiceClient _service = new MobileServiceClient(Settings.MobileBackend("https://mobile-backend.example"));

        public static string currentState;

        /// <summary>
        /// Pages such as AboutUsView set this instance's Detail, so reassigning the field later
        /// changes which menu they act on.
        /// </summary>
        public static MainView mainView = new MainView();

        public static string AppName
        {
            get { return "NextGenApp"; }
        }

        public static ICredentialsService CredentialsService
        {
            get; private set;
        }

        public App(string loadParameter = null)
        {
            
            InitializeComponent();

            // A parameter other than "Tips" or "Events" leaves mainView showing, the menu that the
            // pages' back buttons return to.
            MainPage = mainView;

            // Must be assigned before the credential check below, which reads through this
            // property.
            CredentialsService = new CredentialService();


            if (CredentialsService.DoCredentialsExist())
            {
                if(loadParameter == null)
                {
                    MainPage = mainView;
                    
                }
                else
                {
                    // Equals is case-sensitive, so "tips" matches neither branch and the default
                    // mainView stays.
                    if (loadParameter.Equals("Tips"))
                    {
                        mainView = new MainView(new TipsView());
                        MainPage = mainView;
                    }
                    if (loadParameter.Equals("Events"))
                    {
                        mainView = new MainView(new EventsView());
                        MainPage = mainView;
                    }
                }
                // Set only on this branch; without credentials the constructor leaves currentState
                // unchanged.
                currentState = "loggedon";
            }
            else
            {
                MainPage = new AuthenticateView();
                
            }
            
        }


        #region Twitter API

        private static ITwitterData _twitterData;

        public static ITwitterData MSoapService
        {
                
                get
                {
                    // Resolved on first access only; if DependencyService returns null, the lookup
                    // is retried on the next access.
                    if (_twitterData == null)
                        _twitterData = DependencyService.Get<ITwitterData>();
                    return _twitterData;
                }
        }


        #endregion


        private static INotification _notifSwitch;

        public static INotification INotificationService
        {

            get
            {
                if (_notifSwitch == null)
                    _notifSwitch = DependencyService.Get<INotification>();
                return _notifSwitch;
            }
        }


        /// <summary>
        /// All three lifecycle hooks are empty.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
