/*
 * Defines RootObject, which binds a JSON "results" array to Post items, and Post itself. Post
 * binds created_time, message and id from JSON, and its remaining members carry no JsonProperty
 * attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NextGenApp.Models
{
    public class RootObject
    {
        [Newtonsoft.Json.JsonProperty("results")]
        public List<Post> Results { get; set; }


    }




    public class Post
    {

        [JsonProperty("created_time")]
        public string CreatedTime { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, Newtonsoft matches this member by its own name
        /// "attachObj" when deserializing.
        /// </summary>
        public AttachmentObject attachObj { get; set; }

        public string ObjectId { get; set; }

        public string MediaUrl { get; set; }

        public int LikeCount { get; set; }

        public int CommentCount { get; set; }

        public string MiniIcon1 { get; set; }

        public string MiniIcon2 { get; set; }

        public string Label1 { get; set; }

        public string Label2 { get; set; }

        public bool IsLoading { get; set; }

        public bool IsImageLoad { get; set; }
    }


}
