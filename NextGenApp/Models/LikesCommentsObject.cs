/*
 * Binds a JSON object's "likes", "comments" and "id" fields, grouping a Likes block and a Comments
 * block under one id.
 */
namespace NextGenApp.Models
{
    [Newtonsoft.Json.JsonObject]
    public   class LikesCommentsObject
    {


        [Newtonsoft.Json.JsonProperty("likes")]
        public Likes likes { get; set; }

        [Newtonsoft.Json.JsonProperty("comments")]
        public Comments comments { get; set; }

        [Newtonsoft.Json.JsonProperty("id")]
        public string id { get; set; }
    }
}
