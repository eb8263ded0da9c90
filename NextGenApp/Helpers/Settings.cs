using System;

namespace NextGenApp.Helpers
{
    /// <summary>
    /// The service addresses. An environment variable, when set, points a service at another
    /// address (this machine, in a run or a test); else the address the code names stays.
    /// </summary>
    public static class Settings
    {
        public static string MobileBackend(string address)
        {
            return Environment.GetEnvironmentVariable("NEXTGENAPP_BACKEND") ?? address;
        }

        public static string GraphApi
        {
            get { return Environment.GetEnvironmentVariable("NEXTGENAPP_GRAPH") ?? "https://graph.facebook.com"; }
        }

        public static string TwitterFeed
        {
            get { return Environment.GetEnvironmentVariable("NEXTGENAPP_TWITTER") ?? "https://twitter-feed.example"; }
        }
    }
}
