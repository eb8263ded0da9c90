/*
 * Holds the "before" and "after" strings of a JSON cursors object, which Paging references.
 */
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Cursors
    {
        [JsonProperty("before")]
        public string Before { get; set; }

        [JsonProperty("after")]
        public string After { get; set; }
    }

}
