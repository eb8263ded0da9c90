/*
 * Maps one JSON item with a description, media, target, type and url, the same fields as
 * MediaObject plus description.
 */
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Datum
    {
        [JsonProperty("description")]
        public string description { get; set; }

        [JsonProperty("media")]
        public Media media { get; set; }

        [JsonProperty("target")]
        public Target target { get; set; }

        [JsonProperty("type")]
        public string type { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }
    }

}
