// Stand-in for the Lottie animation view package (assembly and namespace Lottie.Forms): a plain
// View holding what the XAML sets. The animation itself is drawn by a platform renderer, which is
// not rebuilt here.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public string Animation { get; set; }

        public bool AutoPlay { get; set; }

        public bool Loop { get; set; }
    }
}
