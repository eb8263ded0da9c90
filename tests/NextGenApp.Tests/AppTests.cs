/*
 * The tests build App and its pages on the main loop through Ui. They check which page shows
 * first, what sign-in does, and where menu entries, tiles and links lead. They share the stored
 * credentials and App's static fields, so each test first saves or deletes credentials, and a test
 * that swaps App._service restores it in finally. Sign-in goes through SignIn, which waits for
 * either an alert or the menu page before the test checks which one came.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Xamarin.Forms;
using Xunit;
using FormsHost;
using NextGenApp.Helpers;
using NextGenApp.Models;
using NextGenApp.ViewModels;
using NextGenApp.Views;
using static NextGenApp.Tests.AppFixture;

namespace NextGenApp.Tests
{
    [Collection("App")]
    public class AppTests
    {
        /// <summary>
        /// The menu page's detail is a NavigationPage whose root is the page that a launch
        /// parameter or menu entry chose.
        /// </summary>
        static Page DetailRoot(MainView view) => ((NavigationPage)view.Detail).RootPage;

        [Fact]
        public async Task StartShowsSignInWithoutCredentialsAndHomeWithThem()
        {
            // The constructors run inside one Ui call, on the loop, between the credential changes
            // they depend on.
            await Ui(() =>
            {
                new CredentialService().DeleteCredentials();
                Assert.IsType<AuthenticateView>(new App().MainPage);

                new CredentialService().SaveCredentials("alice", "alice-pass");
                var app = new App();
                // The App keeps its menu page in the static mainView and shows that same instance.
                Assert.Same(App.mainView, app.MainPage);
                Assert.IsType<HomeView>(DetailRoot(App.mainView));
                // Any other launch parameter shows the same menu, the one that back returns to.
                Assert.Same(App.mainView, new App("Home").MainPage);
            });
        }

        [Theory]
        [InlineData("Tips", typeof(TipsView))]
        [InlineData("Events", typeof(EventsView))]
        public async Task StartWithLaunchParameterOpensThatPage(string parameter, Type page)
        {
            await Ui(() =>
            {
                new CredentialService().SaveCredentials("alice", "alice-pass");
                var app = new App(parameter);
                Assert.Same(App.mainView, app.MainPage);
                Assert.IsType(page, DetailRoot(App.mainView));
            });
        }

        /// <summary>
        /// Starts from deleted credentials and an empty alert list, so the new App shows sign-in
        /// and Alerts.Single later sees only this attempt's alert. Attach makes this App the
        /// current one, which the later MainPage checks read.
        /// </summary>
        static async Task<LoginViewModel> SignIn(string username, string password)
        {
            var model = await Ui(() =>
            {
                new CredentialService().DeleteCredentials();
                Host.Alerts.Clear();
                var app = new App();
                Host.Attach(app);
                var login = (LoginViewModel)app.MainPage.BindingContext;
                login.Username = username;
                login.Password = password;
                login.Login.Execute(null);
                return login;
            });
            // Returns as soon as either outcome appears, and the calling test asserts which one it
            // was.
            await Until(() => Host.Alerts.Count > 0 || Application.Current.MainPage is MainView);
            return model;
        }

        [Fact]
        public async Task SignInWithStoredPairSavesCredentialsAndShowsMenu()
        {
            bool loaderShown = false;
            var model = await SignIn("alice", "alice-pass");
            await Ui(() =>
            {
                Assert.Same(App.mainView, Application.Current.MainPage);
                Assert.True(new CredentialService().DoCredentialsExist());
                Assert.Equal("loggedon", App.currentState);
                Assert.False(model.IsLoading);
            });

            // The loader is bound to IsLoading, which holds while the table is read.
            var again = await Ui(() => new LoginViewModel(null) { Username = "bob", Password = "bob-pass" });
            again.PropertyChanged += (s, e) => loaderShown |= e.PropertyName == "IsLoading" && again.IsLoading;
            await Ui(() => again.Login.Execute(null));
            await Until(() => !again.IsLoading);
            Assert.True(loaderShown);
        }

        [Theory]
        [InlineData("alice", "", "Please enter your username and password.")]
        [InlineData("alice", "bob-pass", "Wrong username or password.")]
        public async Task SignInRefusesEmptyFieldOrWrongPair(string username, string password, string alert)
        {
            await SignIn(username, password);
            await Ui(() =>
            {
                // Alerts are recorded as title, colon and message, and Single also checks that
                // exactly one alert was raised.
                Assert.Equal("Sign In: " + alert, Host.Alerts.Single());
                Assert.IsType<AuthenticateView>(Application.Current.MainPage);
                Assert.False(new CredentialService().DoCredentialsExist());
            });
        }

        [Fact]
        public async Task SignInWithoutBackendGivesAlertAndStays()
        {
            var service = App._service;
            // The test expects no backend at this address. The finally block restores the
            // fixture's client so later tests reach the backend.
            App._service = new MobileServiceClient("http://127.0.0.1:9");
            try
            {
                await SignIn("alice", "alice-pass");
                await Ui(() =>
                {
                    Assert.Equal("Sign In: The server can't be reached. Please try again later.", Host.Alerts.Single());
                    Assert.IsType<AuthenticateView>(Application.Current.MainPage);
                });
            }
            finally
            {
                App._service = service;
            }
        }

        [Fact]
        public async Task LogoutDeletesCredentialsAndShowsSignIn()
        {
            await Ui(() =>
            {
                new CredentialService().SaveCredentials("alice", "alice-pass");
                var app = new App();
                // The logout row is found as the only StackLayout in the menu with a gesture
                // recognizer, so Single fails if there are none or several.
                var logout = All(App.mainView.Master).OfType<StackLayout>().Single(s => s.GestureRecognizers.Count > 0);
                Tap(logout);
                Assert.False(new CredentialService().DoCredentialsExist());
                Assert.IsType<AuthenticateView>(app.MainPage);
            });
        }

        [Fact]
        public async Task MenuEntriesOpenTheirPagesAndBackReturnsHome()
        {
            await Ui(() =>
            {
                new CredentialService().SaveCredentials("alice", "alice-pass");
                new App();
                var main = App.mainView;
                var menu = ((MasterPage)main.Master).ListView;
                var entries = menu.ItemsSource.Cast<MasterPageItem>().ToList();
                Assert.Equal(new[] { "Home", "Key Dates", "Tips", "Useful Links", "Legal Information", "About Us" }, entries.Select(e => e.Title));
                foreach (var entry in entries)
                {
                    main.IsPresented = true;
                    // Selecting an entry is what navigates: the app shows the entry's page, closes
                    // the menu and clears the selection. Clearing it lets the same entry be chosen
                    // again on a later pass.
                    menu.SelectedItem = entry;
                    Assert.IsType(entry.TargetType, DetailRoot(main));
                    Assert.False(main.IsPresented);
                    Assert.Null(menu.SelectedItem);
                    if (entry.TargetType != typeof(HomeView))
                    {
                        // Back from any page other than Home is handled and returns to Home
                        // instead of closing the app.
                        Assert.True(main.SendBackButtonPressed());
                        Assert.IsType<HomeView>(DetailRoot(main));
                    }
                }
            });
        }

        [Fact]
        public async Task LinksAboutUsAndSignInTilesOpenTheirAddresses()
        {
            var opened = await Ui(() =>
            {
                Host.OpenedUris.Clear();
                // The expected list below follows this tapping order: the links rows first, then
                // the About Us button, then the sign-in page's tiles.
                foreach (var row in All(new LinksView()).OfType<StackLayout>().Where(s => s.GestureRecognizers.Count > 0))
                    Tap(row);
                All(new AboutUsView()).OfType<Button>().Single().SendClicked();
                foreach (var tile in All(new AuthenticateView()).OfType<StackLayout>().Where(s => s.GestureRecognizers.Count > 0))
                    Tap(tile);
                return Host.OpenedUris.Select(u => u.ToString()).ToList();
            });
            Assert.Equal(new[]
            {
                "http://www.consultancy.example/mu/en.html",
                "http://www.consultancy.example/mu/en/careers.html",
                "https://portal.consultancy.example/Participant/login.aspx",
                "http://www.consultancy.example/mu/en/about-us.html",
                "http://www.consultancy.example/about-us.html",
                "https://www.facebook.com/examplecompany/",
                "https://twitter.com/examplecompany",
            }, opened);
        }

        [Fact]
        public async Task LegalAndAboutUsShowTheirText()
        {
            // Each page's label texts are joined so that a phrase can be found whichever label
            // holds it.
            var texts = await Ui(() => new Page[] { new LegalView(), new AboutUsView() }
                .Select(page => string.Join(" ", All(page).OfType<Label>().Select(l => l.Text))).ToList());
            Assert.Contains("Please read carefully", texts[0]);
            Assert.Contains("build trust in society", texts[1]);
        }
    }
}
