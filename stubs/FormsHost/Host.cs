// Stand-in for the Xamarin.Forms platform head (the Android or iOS project that would call
// LoadApplication(new App(...))). It gives Xamarin.Forms its platform services on one main-loop
// thread: timers and the animation ticker, alerts printed and answered, addresses printed instead
// of opened, rough text metrics in place of native measuring, and pages told that they appear.
// Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    /// <summary>The platform's main thread: posted work runs here one item at a time.</summary>
    public sealed class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();

        public Thread Thread { get; private set; }

        public override void Post (SendOrPostCallback d, object state)
        {
            try {
                queue.Add (() => d (state));
            } catch (InvalidOperationException) {
                // The host has quit: work that arrives later is dropped, as with a closed app.
            }
        }

        public void Complete () => queue.CompleteAdding ();

        public void Run ()
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext (this);
            foreach (var action in queue.GetConsumingEnumerable ()) {
                try {
                    action ();
                } catch (Exception e) {
                    Host.Print ("error: " + e);
                }
            }
        }

        /// <summary>Runs work on this loop and gives back its result.</summary>
        public Task<T> Invoke<T> (Func<Task<T>> work)
        {
            var done = new TaskCompletionSource<T> ();
            Post (async _ => {
                try {
                    done.SetResult (await work ());
                } catch (Exception e) {
                    done.SetException (e);
                }
            }, null);
            return done.Task;
        }
    }

    public static class Host
    {
        public static readonly MainLoop Loop = new MainLoop ();

        /// <summary>What the app asked of the platform, in order: alerts and opened addresses.</summary>
        public static readonly List<string> Alerts = new List<string> ();
        public static readonly List<Uri> OpenedUris = new List<Uri> ();

        static readonly HashSet<FlyoutPage> watched = new HashSet<FlyoutPage> ();
        static Page shown;

        public static void Print (string line)
        {
            lock (Alerts)
                Console.WriteLine (line);
        }

        /// <summary>Sets Xamarin.Forms going on this host's services, as Forms.Init does on a platform.</summary>
        public static void Init ()
        {
            Device.PlatformServices = new PlatformServices ();
            Device.Info = new HostDeviceInfo ();
            DependencyService.Register<ISystemResourcesProvider, SystemResources> ();
            MessagingCenter.Subscribe<Page, AlertArguments> (Loop, Page.AlertSignalName, (page, alert) => {
                Alerts.Add (alert.Title + ": " + alert.Message);
                Print ($"alert: {alert.Title}: {alert.Message} [{alert.Accept ?? alert.Cancel}]");
                alert.SetResult (true);
            });
        }

        /// <summary>Follows the application's main page, and a menu page's detail, as a platform shows them.</summary>
        public static void Attach (Application app)
        {
            app.PropertyChanged += (s, e) => {
                if (e.PropertyName == nameof (Application.MainPage))
                    Show (app.MainPage);
            };
            Show (app.MainPage);
        }

        static void Show (Page page)
        {
            if (shown == page)
                return;
            shown?.SendDisappearing ();
            shown = page;
            if (page is FlyoutPage flyout && watched.Add (flyout)) {
                Page detail = flyout.Detail;
                flyout.PropertyChanged += (s, e) => {
                    if (e.PropertyName != nameof (FlyoutPage.Detail) || flyout.Detail == detail)
                        return;
                    if (shown == flyout) {
                        detail.SendDisappearing ();
                        Print ("page: " + Describe (flyout));
                        Render (flyout, 360, 640);
                        flyout.Detail.SendAppearing ();
                    }
                    detail = flyout.Detail;
                };
            }
            Print ("page: " + Describe (page));
            Render (page, 360, 640);
            page.SendAppearing ();
            if (page is FlyoutPage shownFlyout)
                shownFlyout.Detail.SendAppearing ();
        }

        /// <summary>The element and everything under it, a list row's view included.</summary>
        public static IEnumerable<Element> Tree (Element element)
        {
            var children = element is ViewCell cell ? new Element[] { cell.View } : ((IElementController) element).LogicalChildren.ToArray ();
            return new[] { element }.Concat (children.SelectMany (Tree));
        }

        /// <summary>
        /// What a platform does when it puts an element on screen: its renderers enable it and
        /// all under it, and it is laid out at the width given (and its own height, if none is given).
        /// </summary>
        public static void Render (VisualElement element, double width, double height = double.NaN)
        {
            foreach (var visual in Tree (element).OfType<VisualElement> ())
                visual.IsPlatformEnabled = true;
            if (double.IsNaN (height))
                height = element.Measure (width, double.PositiveInfinity).Request.Height;
            element.Layout (new Rectangle (0, 0, width, height));
        }

        public static string Describe (Page page)
        {
            switch (page) {
            case FlyoutPage flyout:
                return page.GetType ().Name + " > " + Describe (flyout.Detail);
            case NavigationPage navigation:
                return Describe (navigation.CurrentPage);
            default:
                return page.GetType ().Name + (page.Title == null ? "" : $" \"{page.Title}\"");
            }
        }

        sealed class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != Loop.Thread;

            public string RuntimePlatform => "FormsHost";

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread (Action action) => Loop.Post (_ => action (), null);

            public Ticker CreateTicker () => new HostTicker ();

            public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

            public string GetHash (string input) => GetMD5Hash (input);

            public string GetMD5Hash (string input) => Convert.ToHexString (MD5.HashData (Encoding.UTF8.GetBytes (input))).ToLowerInvariant ();

            public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size) {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
                }
            }

            public Color GetNamedColor (string name) => Color.Default;

            public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => new System.Net.Http.HttpClient ().GetStreamAsync (uri, cancellationToken);

            public IIsolatedStorageFile GetUserStoreForApplication () => new UserStore ();

            public void OpenUriAction (Uri uri)
            {
                OpenedUris.Add (uri);
                Print ("open: " + uri);
            }

            public void StartTimer (TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer (_ => Loop.Post (__ => {
                    if (!callback ())
                        timer.Dispose ();
                }, null), null, interval, interval);
            }

            public void QuitApplication () => Loop.Complete ();

            /// <summary>Rough text metrics: 8 units a character, 20 a line, wrapped to the width given.</summary>
            public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
            {
                string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text;
                if (text == null)
                    return new SizeRequest (new Size (24, 24));
                double width = Math.Max (8, Math.Min (widthConstraint, 8 * text.Length));
                double lines = (view as Label)?.LineBreakMode == LineBreakMode.WordWrap ? Math.Max (1, Math.Ceiling (8 * text.Length / width)) : 1;
                return new SizeRequest (new Size (width, 20 * lines));
            }
        }

        /// <summary>Animation frames every 16 ms, run on the main loop.</summary>
        sealed class HostTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer () => timer = new Timer (_ => Loop.Post (__ => SendSignals (), null), null, 16, 16);

            protected override void DisableTimer ()
            {
                timer?.Dispose ();
                timer = null;
            }
        }

        /// <summary>The app's own files (the image cache), in a folder under the temporary folder.</summary>
        sealed class UserStore : IIsolatedStorageFile
        {
            static readonly string root = Path.Combine (Path.GetTempPath (), "FormsHost");

            static string Full (string path) => Path.Combine (root, path);

            public Task CreateDirectoryAsync (string path) => Task.FromResult (Directory.CreateDirectory (Full (path)));

            public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (Full (path)));

            public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (Full (path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult<DateTimeOffset> (File.GetLastWriteTimeUtc (Full (path)));

            public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => OpenFileAsync (path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (new FileStream (Full (path), mode, access, share));
        }

        sealed class HostDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size (360, 640);
            public override Size ScaledScreenSize => PixelScreenSize;
            public override double ScalingFactor => 1;
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
        }
    }
}
