/*
 * Maps a likes JSON block: "data" entries stay untyped objects, while "summary" binds to Summary.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Likes
    {
        [JsonProperty("data")]
        public List<Object> data { get; set; }

        [JsonProperty("summary")]
        public Summary summary { get; set; }
    }
}
