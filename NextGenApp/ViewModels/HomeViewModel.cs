/*
 * Fills one feed, Posts, from either the Graph API or the Twitter data service, and shows which
 * source is active through icon names and colours. Both loads number themselves from the shared
 * counter latest and hand their result to Show, which drops every result but the newest, so
 * switching source mid-load cannot mix feeds. A failed load clears the feed and sets IsSeen.
 * IsLoading stays true until the newest load ends.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using NextGenApp.Helpers;
using NextGenApp.Models;

namespace NextGenApp.ViewModels
{
    /// <summary>
    /// The Home feed: the Facebook page's posts, or the account's tweets, with the switch between
    /// them.
    /// </summary>
    public class HomeViewModel : BaseViewModel
    {
        static readonly HttpClient client = new HttpClient();
        static readonly Color activeColour = Color.FromHex("#DC6900");
        static readonly Color dimmedColour = Color.FromHex("#939598");

        public ObservableCollection<Post> Posts { get; } = new ObservableCollection<Post>();

        public ICommand FacebookCommand { get; }
        public ICommand TwitterCommand { get; }

        public HomeViewModel()
        {
            FacebookCommand = new Command(async () => await facebookData());
            // Twitter is highlighted here before loading, while facebookData highlights itself, so
            // a direct call to facebookData also updates the icons.
            TwitterCommand = new Command(async () => { Highlight(false); await twitterData(); });
            Highlight(true);
        }

        string facebookImage;
        public string FacebookImage
        {
            get { return facebookImage; }
            set { SetProperty(ref facebookImage, value); }
        }

        string twitterImage;
        public string TwitterImage
        {
            get { return twitterImage; }
            set { SetProperty(ref twitterImage, value); }
        }

        Color faceColour;
        public Color FaceColour
        {
            get { return faceColour; }
            set { SetProperty(ref faceColour, value); }
        }

        Color twitterColour;
        public Color TwitterColour
        {
            get { return twitterColour; }
            set { SetProperty(ref twitterColour, value); }
        }

        /// <summary>
        /// true gives Facebook the coloured icon and active colour and greys out Twitter; false
        /// does the reverse.
        /// </summary>
        void Highlight(bool facebook)
        {
            FacebookImage = facebook ? "facebook.png" : "facebookgrey.png";
            TwitterImage = facebook ? "twittergrey.png" : "twitter.png";
            FaceColour = facebook ? activeColour : dimmedColour;
            TwitterColour = facebook ? dimmedColour : activeColour;
        }

        /// <summary>
        /// Appends path to the Graph base address from Settings and deserialises the response into
        /// T; a failed HTTP request throws from GetStringAsync.
        /// </summary>
        static async Task<T> Graph<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(await client.GetStringAsync(Settings.GraphApi + "/" + path));
        }

        // Counts the loads begun; only the latest one fills the feed and ends the loading.
        int latest;

        public async Task facebookData()
        {
            // Example: a Facebook load takes 1, then a tap on Twitter takes 2; when load 1
            // finishes, Show ignores it and its finally leaves IsLoading set for load 2.
            int load = ++latest;
            Highlight(true);
            IsLoading = true;
            try
            {
                var page = await Graph<PostObject>("examplecompany/posts");
                // Posts are enriched one at a time with two further requests each, so n posts cost
                // 1 + 2n sequential calls, and any one failure discards the whole page.
                foreach (var post in page.Posts)
                {
                    post.attachObj = await Graph<AttachmentObject>(post.Id + "?fields=attachments");
                    var attachment = post.attachObj.attachments?.SubAttachmentObj?.FirstOrDefault();
                    // Takes the first sub-attachment's image, else the first image nested under
                    // its subattachments; if neither exists, MediaUrl is null.
                    post.MediaUrl = attachment?.media?.Image?.src
                        ?? attachment?.subattachments?.mediaObject?.FirstOrDefault()?.media?.Image?.src;

                    var counts = await Graph<LikesCommentsObject>(post.Id + "?fields=likes.summary(true),comments.summary(true)");
                    // Missing likes or comments data counts as 0.
                    post.LikeCount = counts.likes?.summary?.total_count ?? 0;
                    post.CommentCount = counts.comments?.summary?.total_count ?? 0;
                    post.MiniIcon1 = "like.png";
                    post.MiniIcon2 = "comment.png";
                    post.Label1 = "Likes";
                    post.Label2 = "Comments";
                }
                Show(load, page.Posts.ToArray());
            }
            catch (Exception)
            {
                Show(load, null);
            }
            finally
            {
                if (load == latest)
                    IsLoading = false;
            }
        }

        async Task twitterData()
        {
            int load = ++latest;
            IsLoading = true;
            try
            {
                var tweets = await App.MSoapService.GetTweets();
                // Each tweet becomes a Post with heart and reply icons in place of the like and
                // comment icons.
                Show(load, tweets.Select(t => new Post
                {
                    Message = t.Message,
                    MediaUrl = t.url,
                    LikeCount = t.LikeCount,
                    CommentCount = t.CommentCount,
                    MiniIcon1 = "heart.png",
                    MiniIcon2 = "reply.png",
                    Label1 = "Likes",
                    Label2 = "Replies"
                }).ToArray());
            }
            catch (Exception)
            {
                Show(load, null);
            }
            finally
            {
                if (load == latest)
                    IsLoading = false;
            }
        }

        /// <summary>
        /// Puts the posts of the latest load in the feed; null means the service could not be
        /// reached.
        /// </summary>
        void Show(int load, Post[] posts)
        {
            if (load != latest)
                return;
            Posts.Clear();
            foreach (var post in posts ?? new Post[0])
                Posts.Add(post);
            // An empty array still clears IsSeen and leaves the feed empty; only null marks the
            // service as unreachable.
            IsSeen = posts == null;
        }
    }
}
