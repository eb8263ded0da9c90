using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using NextGenApp.Helpers;
using NextGenApp.Interfaces;
using NextGenApp.Models;

[assembly: Dependency(typeof(TwitterData))]
namespace NextGenApp.Helpers
{
    /// <summary>
    /// Reads the account's tweets, as SocialPosts in JSON, from the Twitter feed service.
    /// </summary>
    public class TwitterData : ITwitterData
    {
        static readonly HttpClient client = new HttpClient();

        public async Task<List<SocialPost>> GetTweets()
        {
            var json = await client.GetStringAsync(Settings.TwitterFeed + "/tweets/examplecompany");
            return JsonConvert.DeserializeObject<List<SocialPost>>(json);
        }
    }
}
