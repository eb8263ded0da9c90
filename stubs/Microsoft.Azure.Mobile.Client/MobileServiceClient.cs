// Replacement for the Azure mobile client (namespace Microsoft.WindowsAzure.MobileServices), with
// only the members the app calls. A table of type T is read over HTTP from
// {address}/tables/{T's name}; the caller's LINQ filter and order are applied here to the rows read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Microsoft.WindowsAzure.MobileServices
{
    /// <summary>
    /// The Azure client sends Where and OrderBy to the server as a query. Here each call only
    /// chains a compiled step, which runs after ToListAsync has read the whole table.
    /// </summary>
    public class MobileServiceClient
    {
        static readonly HttpClient http = new HttpClient ();

        readonly Uri mobileAppUri;

        public MobileServiceClient (string mobileAppUri)
        {
            this.mobileAppUri = new Uri (mobileAppUri);
        }

        public IMobileServiceTable<T> GetTable<T> ()
        {
            return new MobileServiceTable<T> (this, q => q);
        }

        internal async Task<List<T>> ReadTableAsync<T> ()
        {
            // The table is always named after T itself, and no table-name attribute is read.
            var request = new HttpRequestMessage (HttpMethod.Get, mobileAppUri.AbsoluteUri.TrimEnd ('/') + "/tables/" + typeof (T).Name);
            request.Headers.Add ("ZUMO-API-VERSION", "2.0.0");
            using (var response = await http.SendAsync (request).ConfigureAwait (false)) {
                response.EnsureSuccessStatusCode ();
                return JsonConvert.DeserializeObject<List<T>> (await response.Content.ReadAsStringAsync ().ConfigureAwait (false));
            }
        }
    }

    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where (Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey> (Expression<Func<T, TKey>> keySelector);

        Task<List<T>> ToListAsync ();
    }

    public interface IMobileServiceTable<T> : IMobileServiceTableQuery<T>
    {
    }

    sealed class MobileServiceTable<T> : IMobileServiceTable<T>
    {
        readonly MobileServiceClient client;
        readonly Func<IEnumerable<T>, IEnumerable<T>> query;

        public MobileServiceTable (MobileServiceClient client, Func<IEnumerable<T>, IEnumerable<T>> query)
        {
            this.client = client;
            this.query = query;
        }

        public IMobileServiceTableQuery<T> Where (Expression<Func<T, bool>> predicate)
        {
            var test = predicate.Compile ();
            return new MobileServiceTable<T> (client, rows => query (rows).Where (test));
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey> (Expression<Func<T, TKey>> keySelector)
        {
            var key = keySelector.Compile ();
            return new MobileServiceTable<T> (client, rows => query (rows).OrderBy (key));
        }

        public async Task<List<T>> ToListAsync ()
        {
            return query (await client.ReadTableAsync<T> ().ConfigureAwait (false)).ToList ();
        }
    }
}
