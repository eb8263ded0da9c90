/*
 * Binds a JSON "data" array to Post items and a "Paging" key to a Paging object.
 */
using System.Collections.Generic;


using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class PostObject
    {

        [JsonProperty("data")]
        public List<Post> Posts { get; set; }

        [JsonProperty("Paging")]
        public Paging paging { get; set; }
    }
}
