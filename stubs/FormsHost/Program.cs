// Part of the platform-head stand-in (see Host.cs): starts the real App with the launch parameter
// from its arguments, then reads a person's actions from its input, one a line, until the input
// ends. Commands:
//   show              print what the page in front shows (texts, [buttons], (images), entries)
//   tap TEXT [@N]     tap the Nth (default first) shown text, button or image file name
//   type N TEXT       type TEXT into the Nth entry
//   menu | back       open the menu | press the back button
//   wait MS           let the app work for MS milliseconds before the next line
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using NextGenApp;

namespace FormsHost
{
    /// <summary>
    /// Unlike a platform, this head draws nothing and takes no touches. What shows is read from the
    /// element tree, and a tap raises the click or tap event that a renderer would raise. It goes
    /// to the first matching element, or to the nearest parent that takes a tap.
    /// </summary>
    public static class Program
    {
        public static void Main (string[] args)
        {
            Host.Init ();
            Host.Loop.Post (_ => Host.Attach (new App (args.Length > 0 ? args[0] : null)), null);
            new Thread (() => {
                string line;
                while ((line = Console.ReadLine ()) != null) {
                    string command = line.Trim ();
                    if (command.StartsWith ("wait ") && int.TryParse (command.Substring (5), out int ms))
                        Thread.Sleep (ms);
                    else
                        Host.Loop.Post (_ => Run (command), null);
                }
                Host.Loop.Post (_ => Host.Loop.Complete (), null);
            }) { IsBackground = true }.Start ();
            Host.Loop.Run ();
        }

        static void Run (string line)
        {
            var main = Application.Current.MainPage;
            string[] words = line.Split (' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            switch (words[0]) {
            case "show":
                foreach (var element in Shown (Front (main)))
                    Host.Print (Text (element) is string text ? Wrap (element, text) : "-- row");
                break;
            case "tap":
                int nth = 1;
                int at = rest.LastIndexOf (" @");
                if (at > 0 && int.TryParse (rest.Substring (at + 2), out nth))
                    rest = rest.Substring (0, at);
                var target = Shown (Front (main)).Where (e => Text (e) == rest).Skip (nth - 1).FirstOrDefault ();
                if (target == null || !Tap (target))
                    Host.Print ("nothing to tap: " + rest);
                break;
            case "type":
                string[] parts = rest.Split (' ', 2);
                var entry = Shown (Front (main)).OfType<Entry> ().Skip (int.Parse (parts[0]) - 1).First ();
                entry.Text = parts.Length > 1 ? parts[1] : "";
                break;
            case "menu":
                if (main is FlyoutPage flyout)
                    flyout.IsPresented = true;
                break;
            case "back":
                if (!main.SendBackButtonPressed ())
                    Host.Print ("back: not handled, the app would close");
                break;
            default:
                Host.Print ("commands: show, tap TEXT [@N], type N TEXT, menu, back, wait MS");
                break;
            }
        }

        static Page Front (Page page)
        {
            switch (page) {
            case FlyoutPage flyout:
                return flyout.IsPresented ? flyout.Flyout : Front (flyout.Detail);
            case NavigationPage navigation:
                return Front (navigation.CurrentPage);
            default:
                return page;
            }
        }

        static string Text (Element element)
        {
            switch (element) {
            case Label label: return label.Text;
            case Button button: return button.Text;
            case Entry entry: return entry.Text ?? "";
            case Image image: return (image.Source as FileImageSource)?.File ?? (image.Source as UriImageSource)?.Uri.ToString ();
            default: return null;
            }
        }

        static string Wrap (Element element, string text)
        {
            if (element is Button) return "[" + text + "]";
            if (element is Image) return "(" + text + ")";
            if (element is Entry) return "<" + text + ">";
            return text;
        }

        /// <summary>The page's elements that a person sees, list rows and carousel slides realized as a platform would.</summary>
        static IEnumerable<Element> Shown (Element element)
        {
            if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity == 0))
                yield break;
            if (Text (element) != null || element is Cell)
                yield return element;
            IEnumerable<Element> children;
            switch (element) {
            case ListView list:
                var rows = ((ITemplatedItemsView<Cell>) list).TemplatedItems;
                // Every row of the list is built and laid out at a width of 340 at once, where a
                // platform builds only the rows on screen.
                children = new Element[] { list.HeaderElement }.Where (h => h != null).Concat (rows.Select (cell => {
                    if (cell is ViewCell row)
                        Host.Render (row.View, 340);
                    return cell;
                }));
                break;
            case ViewCell row:
                children = new[] { row.View };
                break;
            case CarouselView carousel:
                children = (carousel.ItemsSource ?? new object[0]).Cast<object> ().Select (item => {
                    var slide = (View) carousel.ItemTemplate.CreateContent ();
                    slide.BindingContext = item;
                    return slide;
                }).ToList ();
                break;
            default:
                children = ((IElementController) element).LogicalChildren;
                break;
            }
            foreach (var child in children.ToList ())
                foreach (var shown in Shown (child))
                    yield return shown;
        }

        /// <summary>Taps the element, or the nearest one around it that takes a tap.</summary>
        static bool Tap (Element element)
        {
            for (; element != null; element = element.Parent) {
                if (element is Button button) {
                    button.SendClicked ();
                    return true;
                }
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList () is var taps && taps.Count > 0) {
                    // Every tap recognizer on the view fires, whatever its NumberOfTapsRequired,
                    // where a platform fires only those that match the taps made.
                    taps.ForEach (tap => tap.SendTapped (view));
                    return true;
                }
                if (element is Cell cell && cell.Parent is ListView list) {
                    list.NotifyRowTapped (((ITemplatedItemsView<Cell>) list).TemplatedItems.GetGlobalIndexOfItem (cell.BindingContext), cell);
                    return true;
                }
            }
            return false;
        }
    }
}
