/*
 * Maps a JSON object with an "attachments" block and an "id" string through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class AttachmentObject
    {
        [JsonProperty("attachments")]
        public Attachments attachments { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
