/*
 * Plain post record of a url, message text, a like count and a comment count.
 */
namespace NextGenApp.Models
{
   public class SocialPost
    {
        public string url { get; set; }

        public string Message { get; set; }

        public int LikeCount { get; set; }

        public int CommentCount { get; set; }


    }
}
