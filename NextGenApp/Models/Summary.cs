/*
 * Binds two summary blocks: Summary holds a total_count plus can_like and has_liked flags for
 * Likes, and Summary2 holds an order string, total_count and can_comment for Comments.
 */
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Summary
    {
        [JsonProperty("total_count")]
        public int total_count { get; set; }

        [JsonProperty("can_like")]
        public bool can_like { get; set; }

        [JsonProperty("has_liked")]
        public bool has_liked { get; set; }
    }

    [JsonObject]
    public class Summary2
    {
        [JsonProperty("order")]
        public string order { get; set; }

        [JsonProperty("total_count")]
        public int total_count { get; set; }

        [JsonProperty("can_comment")]
        public bool can_comment { get; set; }
    }
}
