/*
 * These tests drive the home feed through its view and view model. Each test builds a HomeView
 * inside Ui and usually raises its appearing event. It then waits with Until for loading to settle
 * before checking posts, totals, switch colours and images. The App collection shares one fixture
 * across these tests and keeps them from running in parallel with each other. One test points the
 * graph endpoint elsewhere through an environment variable and restores it afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using FormsHost;
using NextGenApp.ViewModels;
using NextGenApp.Views;
using static NextGenApp.Tests.AppFixture;

namespace NextGenApp.Tests
{
    [Collection("App")]
    public class FeedTests
    {
        /// <summary>
        /// Returns the model only once IsLoading is false, so callers assert on a settled feed. The
        /// cast relies on HomeView setting a HomeViewModel as its binding context.
        /// </summary>
        static async Task<HomeViewModel> AppearingHome()
        {
            var model = await Ui(() =>
            {
                var home = new HomeView();
                home.SendAppearing();
                return (HomeViewModel)home.BindingContext;
            });
            await Until(() => !model.IsLoading);
            return model;
        }

        [Fact]
        public async Task AppearingHomeLoadsThePagePostsWithTheirTotals()
        {
            var model = await AppearingHome();
            await Ui(() =>
            {
                Assert.False(model.IsSeen);
                Assert.Equal(new[] { "Our graduate programme opens today.", "Photos from the open day.", "Applications close on 31 January." },
                    model.Posts.Select(p => p.Message));
                // A photo, the first picture of an album, and a post with no attachment.
                Assert.Equal(new[] { "https://cdn.example/p1.jpg", "https://cdn.example/album1.jpg", null }, model.Posts.Select(p => p.MediaUrl));
                // Like totals for the photo, album and plain post, in feed order.
                Assert.Equal(new[] { 3, 1, 0 }, model.Posts.Select(p => p.LikeCount));
                Assert.Equal(new[] { 1, 2, 0 }, model.Posts.Select(p => p.CommentCount));
                // Every Facebook post carries the same label text.
                Assert.All(model.Posts, p => Assert.Equal("Likes", p.Label1));
            });
        }

        [Fact]
        public async Task TwitterSwitchShowsTweetsAndFacebookSwitchBringsPostsBack()
        {
            var model = await AppearingHome();
            // The colour read here belongs to the active Facebook switch. It is later used to show
            // that the two switch colours swap.
            var facebookColour = await Ui(() => model.FaceColour);

            await Ui(() => model.TwitterCommand.Execute(null));
            // Waiting for a count of 2 as well as IsLoading tells the tweets apart from the three
            // posts, so the wait cannot end on the old feed.
            await Until(() => !model.IsLoading && model.Posts.Count == 2);
            await Ui(() =>
            {
                Assert.Equal(new[] { "Join us at the open day!", "Tax workshop on 21 March." }, model.Posts.Select(p => p.Message));
                Assert.Equal("https://cdn.example/t1.jpg", model.Posts[0].MediaUrl);
                Assert.Equal(new[] { 12, 4 }, model.Posts.Select(p => p.LikeCount));
                Assert.Equal(new[] { 3, 0 }, model.Posts.Select(p => p.CommentCount));
                Assert.Equal(facebookColour, model.TwitterColour);
                Assert.NotEqual(facebookColour, model.FaceColour);
                Assert.Equal("twitter.png", model.TwitterImage);
            });

            await Ui(() => model.FacebookCommand.Execute(null));
            await Until(() => !model.IsLoading && model.Posts.Count == 3);
            await Ui(() => Assert.Equal(facebookColour, model.FaceColour));
        }

        [Fact]
        public async Task FeedFollowsTheActiveSwitch()
        {
            // Twitter picked while the posts still load: the posts, read last, stay out.
            var (home, model) = await Ui(() =>
            {
                var page = new HomeView();
                return (page, (HomeViewModel)page.BindingContext);
            });
            // The post load is started directly, without appearing, and its task is kept so the
            // switch can happen while it is still pending.
            var posts = await Ui(() => model.facebookData());
            await Ui(() => model.TwitterCommand.Execute(null));
            // Awaiting the load means its late result has arrived before the check below, which
            // must still show the tweets.
            await posts;
            await Until(() => !model.IsLoading);
            await Ui(() => Assert.Equal(new[] { "Join us at the open day!", "Tax workshop on 21 March." }, model.Posts.Select(p => p.Message)));

            // Home appearing again loads the posts, and Facebook is highlighted with them.
            await Ui(() => home.SendAppearing());
            await Until(() => !model.IsLoading && model.Posts.Count == 3);
            await Ui(() => Assert.Equal("facebook.png", model.FacebookImage));
        }

        [Fact]
        public async Task UnreachableGraphShowsOfflinePanel()
        {
            string graph = Environment.GetEnvironmentVariable("NEXTGENAPP_GRAPH");
            // Points the graph at a local address that the test expects to fail, so the load ends
            // with the offline panel shown and no posts.
            Environment.SetEnvironmentVariable("NEXTGENAPP_GRAPH", "http://127.0.0.1:9");
            try
            {
                var model = await AppearingHome();
                await Ui(() =>
                {
                    Assert.True(model.IsSeen);
                    Assert.Empty(model.Posts);
                });
            }
            finally
            {
                // Restores the earlier value, even when it was unset, so later tests in the shared
                // collection read the normal endpoint.
                Environment.SetEnvironmentVariable("NEXTGENAPP_GRAPH", graph);
            }
        }

        [Fact]
        public async Task CarouselHasThreeSlidesAndCaptionOpensItsVideo()
        {
            var opened = await Ui(() =>
            {
                // Host is shared, so it is cleared first. The Single call below then proves that
                // this tap opened exactly one URI.
                Host.OpenedUris.Clear();
                var carousel = new HomeView().FindByName<CarouselView>("CarouselZoos");
                var slides = carousel.ItemsSource.Cast<Zoo>().ToList();
                Assert.Equal(3, slides.Count);
                // The template is instantiated by hand and bound to the second slide, standing in
                // for what the carousel would render.
                var slide = (View)carousel.ItemTemplate.CreateContent();
                slide.BindingContext = slides[1];
                // The caption is the only StackLayout with a gesture recognizer, so tapping it
                // should open that slide's video.
                Tap(All(slide).OfType<StackLayout>().Single(s => s.GestureRecognizers.Count > 0));
                return Host.OpenedUris.Single();
            });
            Assert.Equal("https://www.youtube.com/watch?v=FgkQk8cPPNg", opened.ToString());
        }
    }
}
