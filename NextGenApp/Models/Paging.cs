/*
 * Binds a JSON paging block: a Cursors object under "cursors" and a "next" string.
 */
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Paging
    {
        [JsonProperty("cursors")]
        public Cursors cursors { get; set; }

        [JsonProperty("next")]
        public string Next { get; set; }
    }


}
