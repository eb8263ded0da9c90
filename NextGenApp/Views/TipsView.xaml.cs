using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenApp.CustomRenderers;
using NextGenApp.ViewModels;

namespace NextGenApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TipsView : ContentPage
    {
        TipsViewModel _viewModel;

        public TipsView()
        {
            InitializeComponent();
            _viewModel = new TipsViewModel();
            BindingContext = _viewModel;
            Title = "Tips";
            Icon = (FileImageSource)ImageSource.FromFile("OutlineDorbenor.png");
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var image = sender as Image;
            // The image sits in the header StackLayout inside the Grid, so two Parent steps reach
            // the Grid.
            var some = (Grid)image.Parent.Parent;
            ((StackLayout)some.Parent).BackgroundColor = Color.Transparent;
            // get the StackLayout that we're trying to reveal on tap or hide
            var further = (StackLayout)some.Children[1];
            // Header StackLayout, then its text StackLayout, then the second Label, which is the
            // summary line.
            var by = (Label)((StackLayout)((StackLayout)some.Children[0]).Children[1]).Children[1];

            var description = (Label)((StackLayout)some.Children[1]).Children[0];
            var linkdesc = (StackLayout)((StackLayout)some.Children[1]).Children[1];

            // if height request = 0, animate (using sinInOut easing) outcoming stackLayout by setting the HeightRequest from 0 to some value 
            // then change the HeightRequest from 0 to that value
            // the rest of this code block do fadeTo animation 
            if (further.HeightRequest == 0)
            {
                image.RotateTo(90, 500);
                // Perform an animation using Xamarin animation class, of that Grid that hold a stacklayout where we want to display
                // We do that by animation we want and pass it to the commit animation class with neccesssary parameters
                new Animation(d => some.HeightRequest = d, some.Height, some.Height + description.Height + linkdesc.Height, Easing.SinInOut)
                  .Commit(some, "BarGraph", length: 500);

                further.HeightRequest = description.Height + linkdesc.Height;
                description.TextColor = Color.Black;

                description.FadeTo(1, 600, Easing.SinInOut);
                linkdesc.FadeTo(1, 600, Easing.SinInOut);
                by.FadeTo(0, 500, Easing.SinInOut);
                description.Opacity = 1;
                linkdesc.Opacity = 1;
            }
            else // else do the reverse
            {
                image.RotateTo(0, 500);
                new Animation(d => some.HeightRequest = d, some.Height, some.Height - description.Height - linkdesc.Height, Easing.SinInOut)
                  .Commit(some, "BarGraph", length: 500);
                further.HeightRequest = 0;

                linkdesc.FadeTo(0, 600, Easing.SinInOut);
                description.FadeTo(0, 500, Easing.SinInOut);
                by.FadeTo(1, 500, Easing.SinInOut);
                description.Opacity = 0;
                by.IsVisible = true;
            }
        }

        void ViewCell_Tapped(object sender, EventArgs e)
        {
            // Remove highlighting from the ViewCell
            var viewCell = sender as ViewCell;
            // Setting White and then Default resets the view's background after the cell is
            // tapped.
            viewCell.View.BackgroundColor = Color.White;
            viewCell.View.BackgroundColor = Color.Default;
        }

        protected override bool OnBackButtonPressed()
        {
            // Replaces the master-detail detail page with a fresh home page; returning true stops
            // the default back navigation.
            App.mainView.Detail = new NavigationPage(new HomeView());

            return true;
        }

        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            var label = sender as Label;
            // Drops the first five characters of the label text before passing the rest to the
            // view model.
            _viewModel.Open(label.Text.Substring(5));
        }

        void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            var stack = sender as StackLayout;
            // The link URL is carried in ClassId, bound to Link in the template; Uri throws if it
            // is empty or not absolute.
            Device.OpenUri(new Uri(stack.ClassId));
        }

        private async void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // The tapped StackLayout is the cell's root View, so its Parent is the
            // ExtendedViewCell; ForceUpdateSize on it after the height animation lets the ListView
            // (HasUnevenRows) re-measure the row.
            var cell = (sender as StackLayout).Parent as ExtendedViewCell;
            var whole = sender as StackLayout;

            // First, we get the Grid
            var some = (Grid)whole.Children[1];

            // second, we get the arrow Image
            var arrow = (Image)((StackLayout)some.Children[0]).Children[2];
            ((StackLayout)some.Parent).BackgroundColor = Color.Transparent;

            // third, we get the stacklayout that is revealed or hidden on tap
            var further = (StackLayout)some.Children[1];

            // next we get the header stacklayout, where the title and short description reside
            var by = (StackLayout)some.Children[0];
            
            // This is the truncated one-line summary under the title, faded out while the full
            // text is shown.
            var description = (Label)((StackLayout)by.Children[1]).Children[1];
            var actualtext = (Label)((StackLayout)some.Children[1]).Children[0];
            var linkdesc = (StackLayout)((StackLayout)some.Children[1]).Children[1];

            // if height request = 0, animate (using sinInOut easing) outcoming stackLayout by setting the HeightRequest from 0 to some value 
            // then change the HeightRequest from 0 to that value
            // the rest of this code block do fadeTo animation 
            if (further.HeightRequest == 0)
            {
                arrow.RotateTo(90, 300);
                new Animation(d => some.HeightRequest = d, some.Height, some.Height + actualtext.Height + linkdesc.Height, Easing.SinInOut)
                  .Commit(some, "BarGraph", length: 300, easing: Easing.SinInOut, finished: (v, c) => cell.ForceUpdateSize());

                // Set immediately as well as animated so the final height holds even if the
                // animation is replaced by another commit under the same "BarGraph" name.
                some.HeightRequest = some.Height + actualtext.Height + linkdesc.Height;
                further.HeightRequest = actualtext.Height + linkdesc.Height;
                actualtext.TextColor = Color.Black;

                // Awaited in sequence: the summary fades out first, then the full text, then the
                // link, about 900 ms in total for the three.
                await description.FadeTo(0, 300, Easing.SinInOut);
                await actualtext.FadeTo(1, 300, Easing.SinInOut);
                await linkdesc.FadeTo(1, 300, Easing.SinInOut);
                actualtext.Opacity = 1;
                linkdesc.Opacity = 1;
            }
            else // else do the reverse
            {
                arrow.RotateTo(0, 300);
                // Shrinks by the same amount that expanding added, so an open-then-close returns
                // the Grid to its starting height.
                new Animation(d => some.HeightRequest = d, some.Height, some.Height - actualtext.Height - linkdesc.Height, Easing.SinInOut)
                  .Commit(some, "BarGraph", length: 500, easing: Easing.SinInOut, finished: (v, c) => cell.ForceUpdateSize());
                further.HeightRequest = 0;

                // Reverse order of the expand: link first, then full text, then the summary comes
                // back.
                await linkdesc.FadeTo(0, 300, Easing.SinInOut);
                await actualtext.FadeTo(0, 300, Easing.SinInOut);
                await description.FadeTo(1, 300, Easing.SinInOut);
                actualtext.Opacity = 0;
                description.IsVisible = true;
            }
        }
    }
}
