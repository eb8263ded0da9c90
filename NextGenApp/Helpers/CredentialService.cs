using System;
using System.IO;
using NextGenApp.Interfaces;

namespace NextGenApp.Helpers
{
    /// <summary>
    /// Keeps the signed-in user's credentials in a file under the user's local application data
    /// folder, so that a restart finds them.
    /// </summary>
    public class CredentialService : ICredentialsService
    {
        static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                    App.AppName, "credentials");
            }
        }

        public bool DoCredentialsExist()
        {
            return File.Exists(FilePath);
        }

        public void SaveCredentials(string userName, string password)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, new[] { userName, password });
        }

        public void DeleteCredentials()
        {
            if (DoCredentialsExist())
                File.Delete(FilePath);
        }
    }
}
