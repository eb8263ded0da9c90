/*
 * Contract for fetching the account's tweets as SocialPost objects asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NextGenApp.Models;

namespace NextGenApp.Interfaces
{
    public interface ITwitterData
    {
        Task<List<SocialPost>> GetTweets();
    }
}
