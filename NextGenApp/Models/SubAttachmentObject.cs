/*
 * Defines the nested JSON types under an attachment. SubattachmentObject carries a title, type,
 * url, Target and Media, and may nest a SubAttachment whose "data" list holds MediaObject items.
 * Media wraps a MediaImage with src, width and height, and Target holds an id and url.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class SubAttachment
    {
        [JsonProperty("data")]

        public List<MediaObject> mediaObject { get; set; }
    }

    [JsonObject]
    public class MediaObject
    {
        [JsonProperty("media")]

        public Media media { get; set; }

        [JsonProperty("target")]
        public Target target { get; set; }

        [JsonProperty("type")]
        public string type { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }

    }

    [JsonObject]
    public class Media
    {
        [JsonProperty("image")]
        public MediaImage Image { get; set; }
    }

    [JsonObject]
    public class MediaImage
    {
        /// <summary>
        /// Height and Width are ints, so when the JSON omits them they stay at 0.
        /// </summary>
        [JsonProperty("height")]
        public int Height { get; set; }

        [JsonProperty("src")]
        public string src { get; set; }

        [JsonProperty("width")]
        public int Width { get; set; }
    }


    [JsonObject]
    public class SubattachmentObject
    {
        [JsonProperty("subattachments")]
        public SubAttachment subattachments { get; set; }

        /// <summary>
        /// This key is "Media" with a capital M, unlike the lowercase keys elsewhere; when there is
        /// no exact match, Newtonsoft falls back to a case-insensitive match, so a lowercase
        /// "media" still binds.
        /// </summary>
        [JsonProperty("Media")]
        public Media media { get; set; }

        [JsonProperty("target")]
        public Target target { get; set; }

        [JsonProperty("title")]
        public string title { get; set; }

        [JsonProperty("type")]
        public string type { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }
    }

    [JsonObject]
    public class Target
    {
        [JsonProperty("id")]
        public string id { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }

    }
}
