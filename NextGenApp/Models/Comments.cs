/*
 * Maps a comments JSON block whose "data" items stay untyped objects and whose "summary" binds to
 * Summary2.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NextGenApp.Models
{
    [JsonObject]
    public class Comments
    {
        [JsonProperty("data")]
        public List<Object> data { get; set; }

        [JsonProperty("summary")]
        public Summary2 summary { get; set; }
    }
}
