/*
 * The tests read key dates and tips from the fixture's backend through their view models. Each
 * test creates its model on the loop and waits with Until for IsLoading to drop before checking
 * the lists. The last test drives one tip row of TipsView through its gesture recognizers and
 * waits for the open and close animations to settle.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Xamarin.Forms;
using Xunit;
using FormsHost;
using NextGenApp.CustomRenderers;
using NextGenApp.ViewModels;
using NextGenApp.Views;
using static NextGenApp.Tests.AppFixture;

namespace NextGenApp.Tests
{
    [Collection("App")]
    public class EventsTipsTests
    {
        [Fact]
        public async Task KeyDatesShowsEventsInDateOrder()
        {
            var model = await Ui(() => new EventsViewModel());
            await Until(() => !model.IsLoading);
            await Ui(() =>
            {
                // IsSeen false keeps the offline panel hidden; the next test shows it turning true
                // when the read fails.
                Assert.False(model.IsSeen);
                Assert.Equal(new[] { "Graduate Open Day", "Tax Workshop", "Assessment Centre" }, model.Events.Select(e => e.EventName));
            });
        }

        [Fact]
        public async Task UnreachableBackendShowsOfflinePanelOnKeyDates()
        {
            var service = App._service;
            App._service = new MobileServiceClient("http://127.0.0.1:9");
            try
            {
                var model = await Ui(() => new EventsViewModel());
                await Until(() => !model.IsLoading);
                Assert.True(await Ui(() => model.IsSeen));
            }
            finally
            {
                App._service = service;
            }
        }

        [Fact]
        public async Task TipsCarryTheirLinks()
        {
            var model = await Ui(() => new TipsViewModel());
            await Until(() => !model.IsLoading);
            await Ui(() =>
            {
                Assert.Equal(new[] { "Prepare your CV", "Know the firm", "Dress for the day" }, model.Tips.Select(t => t.Description));
                Assert.Equal(new[] { "http://www.consultancy.example/mu/en/careers/cv.html", "http://www.consultancy.example/mu/en/about-us.html", null },
                    model.Tips.Select(t => t.Link));
                // IsPresent follows the link, so only the tip without one gives false.
                Assert.Equal(new[] { true, true, false }, model.Tips.Select(t => t.IsPresent));
            });
        }

        [Fact]
        public async Task TappingATipOpensAndClosesItAndOpenLinkOpensItsAddress()
        {
            // A tip's row as the list realizes and lays it out.
            var row = await Ui(() =>
            {
                var view = new TipsView();
                // Laying the page out at 360 by 640 gives the list a size before its rows are
                // taken.
                Host.Render(view, 360, 640);
                return view;
            });
            await Until(() => !((TipsViewModel)row.BindingContext).IsLoading);
            var (root, further, text, summary, arrow) = await Ui(() =>
            {
                var list = All(row).OfType<ListView>().Single();
                var cell = (ExtendedViewCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[0];
                Host.Render(cell.View, 340);
                var labels = All(cell).OfType<Label>().ToList();
                // While the tip is closed, the extra section is the only StackLayout with a zero
                // HeightRequest, and the full text is the only label at opacity zero. The second
                // label is the summary, and the arrow is the only image with a recognizer.
                return ((StackLayout)cell.View, All(cell).OfType<StackLayout>().Single(s => s.HeightRequest == 0),
                    labels.Single(l => l.Opacity == 0), labels[1], All(cell).OfType<Image>().Single(i => i.GestureRecognizers.Count > 0));
            });

            await Ui(() => Tap(root));
            // Opening is animated, so the test waits for the section to get a height and for all
            // its children to fade in.
            await Until(() => further.HeightRequest > 0 && further.Children.All(c => c.Opacity == 1));
            // The open height is the full text's height plus the height of the section's second
            // child.
            await Ui(() => Assert.Equal(text.Height + further.Children[1].Height, further.HeightRequest));
            await Ui(() => Assert.Equal("Keep it to two pages, lead with your results and check every date twice.", text.Text));
            await Ui(() => Tap(root));
            await Until(() => further.HeightRequest == 0 && text.Opacity == 0 && summary.Opacity == 1);

            // Tapping the arrow opens the tip as well.
            await Ui(() => Tap(arrow));
            await Until(() => further.HeightRequest > 0);

            var opened = await Ui(() =>
            {
                Host.OpenedUris.Clear();
                // Inside the opened section only the link row takes a tap, and it opens the tip's
                // address.
                Tap(All(further).OfType<StackLayout>().Single(s => s.GestureRecognizers.Count > 0));
                return Host.OpenedUris.Single();
            });
            Assert.Equal("http://www.consultancy.example/mu/en/careers/cv.html", opened.ToString());
        }
    }
}
