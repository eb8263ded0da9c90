/*
 * Contract for storing, checking and removing saved sign-in credentials.
 */
namespace NextGenApp.Interfaces
{
    public interface ICredentialsService
    {
        bool DoCredentialsExist();

        void SaveCredentials(string userName, string password);

        void DeleteCredentials();
    }
}
