/*
 * Wraps the JSON "data" array as a list of SubattachmentObject entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Attachments
    {
        [JsonProperty("data")]
        public List<SubattachmentObject> SubAttachmentObj { get; set; }
    }
}
