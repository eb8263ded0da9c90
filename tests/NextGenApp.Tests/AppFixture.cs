/*
 * One fixture is shared by every test class in the App collection. Its constructor starts the
 * backend process, waits until it answers, points the app's three service settings at it and runs
 * the Forms main loop on a background thread. Tests then run app code on that loop through Ui, and
 * poll with Until for work the loop finishes later. Tests run one at a time because they share
 * static app state and the host's lists of alerts and opened addresses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using FormsHost;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NextGenApp.Tests
{
    /// <summary>
    /// Starts stubs/Backend on a free loopback port, points the app's settings at it, and runs
    /// Xamarin.Forms on stubs/FormsHost's platform services and main loop.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        readonly Process backend;
        public readonly string Address;

        public AppFixture()
        {
            // Gives the run a new empty directory for anything the app stores under XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("nextgenapp").FullName);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var output = new DirectoryInfo(AppContext.BaseDirectory);
            var root = output;
            while (!File.Exists(Path.Combine(root.FullName, "NextGenApp.sln")))
                root = root.Parent;
            // The backend is taken from the same configuration and framework folders as the tests.
            // For example, output bin/Debug/net8.0 gives
            // stubs/Backend/bin/Debug/net8.0/Backend.dll.
            string dll = Path.Combine(root.FullName, "stubs", "Backend", "bin", output.Parent.Name, output.Name, "Backend.dll");
            backend = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Address}") { RedirectStandardOutput = true });
            backend.BeginOutputReadLine(); // its log is read and dropped, so a full pipe never stops it
            using (var http = new System.Net.Http.HttpClient())
                for (int i = 0; ; i++) {
                    // Each failed request waits 100 ms and tries again. After 100 failures, about
                    // ten seconds, the filter no longer matches and the error ends the
                    // constructor.
                    try { http.GetStringAsync(Address + "/tweets/examplecompany").Wait(); break; }
                    catch (AggregateException) when (i < 100) { Thread.Sleep(100); }
                }

            foreach (var name in new[] { "NEXTGENAPP_BACKEND", "NEXTGENAPP_GRAPH", "NEXTGENAPP_TWITTER" })
                Environment.SetEnvironmentVariable(name, Address);
            Host.Init();
            new Thread(Host.Loop.Run) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            backend.Kill();
        }

        /// <summary>Runs work on the app's main loop.</summary>
        public static Task<T> Ui<T>(Func<T> work) => Host.Loop.Invoke(() => Task.FromResult(work()));

        public static Task Ui(Action work) => Ui(() => { work(); return 0; });

        public static async Task Until(Func<bool> done)
        {
            // The check runs on the loop about every 20 ms. The assertion fails once 500 checks,
            // about ten seconds of delays, have come back false.
            for (int i = 0; !await Ui(done); i++) {
                Assert.True(i < 500, "timed out");
                await Task.Delay(20);
            }
        }

        public static IEnumerable<Element> All(Element element) => Host.Tree(element);

        public static void Tap(View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped(view);
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
