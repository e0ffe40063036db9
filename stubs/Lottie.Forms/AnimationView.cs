// Stand-in for Lottie.Forms' AnimationView, which NuGet does not serve here. The real one is a renderer
// of Lottie files; this plain stand-in only holds its settings and draws nothing.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public string Animation { get; set; }

        public bool Loop { get; set; }

        public bool AutoPlay { get; set; }
    }
}
