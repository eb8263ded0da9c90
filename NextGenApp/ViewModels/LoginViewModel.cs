/*
 * Checks the entered username and password against the MobileUser table. On a match it saves them,
 * marks the app signed in and swaps the main page; every other outcome ends in an alert.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using NextGenApp.Models;

namespace NextGenApp.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        readonly INavigation navigation;

        public LoginViewModel(INavigation navigation)
        {
            this.navigation = navigation;
            Login = new Command(async () => await SignIn());
        }

        string username;
        public string Username
        {
            get { return username; }
            set { SetProperty(ref username, value); }
        }

        string password;
        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        public ICommand Login { get; }

        async Task SignIn()
        {
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
            {
                await Application.Current.MainPage.DisplayAlert("Sign In", "Please enter your username and password.", "OK");
                return;
            }

            // Copied to locals so the query and the saved credentials use the same values, even if
            // the fields change during the await.
            string user = Username, pass = Password;
            IsLoading = true;
            try
            {
                var users = await App._service.GetTable<MobileUser>()
                    .Where(u => u.Username == user && u.Password == pass).ToListAsync();
                // Any matching row counts as a match; zero rows means wrong credentials, while a
                // thrown exception is reported as an unreachable server.
                if (users.Any())
                {
                    App.CredentialsService.SaveCredentials(user, pass);
                    App.currentState = "loggedon";
                    Application.Current.MainPage = App.mainView;
                    // Returning from inside try still runs finally, so IsLoading is cleared on
                    // success too.
                    return;
                }
                await Application.Current.MainPage.DisplayAlert("Sign In", "Wrong username or password.", "OK");
            }
            catch (Exception)
            {
                await Application.Current.MainPage.DisplayAlert("Sign In", "The server can't be reached. Please try again later.", "OK");
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
