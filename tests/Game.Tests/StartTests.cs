using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServer;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start: the managers, the manifest, the logo, the update check and the hand-off to login,
    /// each run through the host as a person runs it, against the server stand-in's web part.
    /// </summary>
    public class StartTests : IDisposable
    {
        readonly GameRun run = new GameRun();
        readonly List<string> webLog = new List<string>();
        readonly int port = FreePort();
        WebServer web;

        public StartTests()
        {
            run.UseWebPort(port);
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        void StartWeb()
        {
            web = new WebServer(run.Assets, port, line => { lock (webLog) webLog.Add(line); });
        }

        void StopWeb()
        {
            web.Dispose();
            web = null;
        }

        static string Line(string output, string name)
        {
            foreach (string line in output.Split('\n'))
            {
                if (line.Trim().StartsWith(name + " ") || line.Trim() == name)
                    return line;
            }
            return null;
        }

        /// <summary>
        /// The part of the output after the last command that starts with the text.
        /// </summary>
        static string After(string output, string command)
        {
            int at = output.LastIndexOf("> " + command, StringComparison.Ordinal);
            Assert.True(at >= 0, "no command " + command);
            return output.Substring(at);
        }

        [Fact]
        public void StartShowsLogoThenTheCheckAndHandsOffToLogin()
        {
            StartWeb();
            string output = run.Play("show", "frames 60", "show");
            string first = output.Substring(0, output.IndexOf("> frames", StringComparison.Ordinal));
            Assert.NotNull(Line(first, "UIStart"));
            Assert.NotNull(Line(first, "Logo"));
            Assert.Null(Line(first, "Logo (hidden)"));
            Assert.Contains("AssetBundleManager Initialize", output);

            string last = After(output, "show");
            string managers = Line(last, "_00_MANAGER");
            foreach (string manager in new[] { "AssetBundleManager", "NetManager", "DataManager", "SDKManager", "PlayerManager", "PetManager" })
                Assert.Contains("[" + manager + "]", managers);
            Assert.Null(Line(last, "UIStart"));
            Assert.NotNull(Line(last, "UICheckData"));
            Assert.NotNull(Line(last, "Try (hidden)"));
            Assert.NotNull(Line(last, "DownTip (hidden)"));
            Assert.NotNull(Line(last, "UILogin"));
        }

        IEnumerable<string> TryWithoutThenWithTheServer()
        {
            yield return "frames 30";
            yield return "show _UIRoot/UICheckData";
            StartWeb();
            yield return "click _UIRoot/UICheckData/Try/TryAgain";
            yield return "frames 60";
            yield return "show _UIRoot";
        }

        [Fact]
        public void WithoutTheServerTheTryPanelLoadsAgainAndLaterTheSavedConfigIsUsed()
        {
            string output = run.Play(TryWithoutThenWithTheServer());
            string shown = output.Substring(output.IndexOf("> show _UIRoot/UICheckData", StringComparison.Ordinal));
            Assert.NotNull(Line(shown, "Try"));
            string after = After(output, "show _UIRoot");
            Assert.NotNull(Line(after, "Try (hidden)"));
            Assert.NotNull(Line(after, "UILogin"));

            StopWeb();
            after = After(run.Play("frames 60", "show _UIRoot"), "show _UIRoot");
            Assert.NotNull(Line(after, "Try (hidden)"));
            Assert.NotNull(Line(after, "UILogin"));
        }

        [Fact]
        public void ANewerAppVersionShowsTheDownloadPromptAndStops()
        {
            run.Edit("AppConfig.xml", "<AppVesion>1.0.0</AppVesion>", "<AppVesion>1.0.1</AppVesion>");
            StartWeb();
            string output = run.Play("frames 60", "show _UIRoot", "click _UIRoot/UICheckData/DownTip/GoToDown", "frames 60", "show");
            string shown = After(output, "show _UIRoot");
            Assert.NotNull(Line(shown, "DownTip"));
            Assert.Null(Line(shown, "UILogin"));
            Assert.Contains("download.html", After(output, "click"));
            Assert.DoesNotContain("[PlayerManager]", After(output, "show"));
        }

        [Fact]
        public void NewerAssetsAreDownloadedCountedRecordedAndNotFetchedAgain()
        {
            StartWeb();
            string output = run.Play("frames 8", "show _UIRoot/UICheckData/ObjProcess", "frames 60");
            Assert.Contains("Label_process [UILabel text=\"Downloading 100%", After(output, "show"));
            string saved = Path.Combine(run.Data, "PC", "b.dfont.unity3d");
            Assert.Equal(File.ReadAllText(Path.Combine(run.Assets, "res", "PC", "b.dfont.unity3d")), File.ReadAllText(saved));
            string prefs = File.ReadAllText(Path.Combine(run.Data, "PlayerPrefs.txt"));
            Assert.Contains("K_XAL", prefs);
            Assert.Contains("Name=\"b.dfont.unity3d\" Version=\"2\"", prefs);
            lock (webLog)
            {
                Assert.Single(webLog.FindAll(l => l.Contains("b.dfont.unity3d")));
                webLog.Clear();
            }

            output = run.Play("frames 60", "show _UIRoot/UICheckData");
            Assert.Contains("Resources are up to date", output);
            lock (webLog)
                Assert.Empty(webLog.FindAll(l => l.Contains("b.dfont.unity3d")));
        }

        public void Dispose()
        {
            if (web != null)
                web.Dispose();
            run.Dispose();
        }
    }
}
