using System;
using System.Collections.Generic;
using System.IO;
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
        /// <summary>
        /// The web server listens on this port, and the run is pointed at it in the constructor.
        /// </summary>
        readonly int port = GameRun.FreePort();
        WebServer web;

        public StartTests()
        {
            run.UseWebPort(port);
        }

        void StartWeb()
        {
            // The log callback can run on the web server's threads, hence the lock on webLog.
            web = new WebServer(run.Assets, port, line => { lock (webLog) webLog.Add(line); });
        }

        void StopWeb()
        {
            web.Dispose();
            web = null;
        }

        [Fact]
        public void StartShowsLogoThenTheCheckAndHandsOffToLogin()
        {
            StartWeb();
            string output = run.Play("show", "frames 60", "show");
            // The output before the first "frames" is the state right at start.
            string first = output.Substring(0, output.IndexOf("> frames", StringComparison.Ordinal));
            Assert.NotNull(GameRun.Part(first, "UIStart"));
            Assert.NotNull(GameRun.Part(first, "Logo"));
            // No hidden logo node means the logo is visible.
            Assert.Null(GameRun.Part(first, "Logo (hidden)"));
            Assert.Contains("AssetBundleManager Initialize", output);

            string last = GameRun.Shown(output, "show");
            string managers = GameRun.Part(last, "_00_MANAGER");
            foreach (string manager in new[] { "AssetBundleManager", "NetManager", "DataManager", "SDKManager", "PlayerManager", "PetManager" })
                Assert.Contains("[" + manager + "]", managers);
            Assert.Null(GameRun.Part(last, "UIStart"));
            Assert.NotNull(GameRun.Part(last, "UICheckData"));
            Assert.NotNull(GameRun.Part(last, "Try (hidden)"));
            Assert.NotNull(GameRun.Part(last, "DownTip (hidden)"));
            Assert.NotNull(GameRun.Part(last, "UILogin"));
        }

        IEnumerable<string> TryWithoutThenWithTheServer()
        {
            yield return "frames 30";
            yield return "show _UIRoot/UICheckData";
            // Runs only when Play pulls past the first show, so the first check ran with no
            // server.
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
            Assert.NotNull(GameRun.Part(shown, "Try"));
            string after = GameRun.Shown(output, "show _UIRoot");
            Assert.NotNull(GameRun.Part(after, "Try (hidden)"));
            Assert.NotNull(GameRun.Part(after, "UILogin"));

            // With the server stopped, a later start must still reach login from the config saved
            // earlier.
            StopWeb();
            after = GameRun.Shown(run.Play("frames 60", "show _UIRoot"), "show _UIRoot");
            Assert.NotNull(GameRun.Part(after, "Try (hidden)"));
            Assert.NotNull(GameRun.Part(after, "UILogin"));
        }

        [Fact]
        public void ANewerAppVersionShowsTheDownloadPromptAndStops()
        {
            // Compared by number: 1.0.10 is newer than 1.0.9.
            run.Edit("BaseConfig.unity3d", "<GameBaseVersion>1.0.0</GameBaseVersion>", "<GameBaseVersion>1.0.9</GameBaseVersion>");
            run.Edit("AppConfig.xml", "<AppVesion>1.0.0</AppVesion>", "<AppVesion>1.0.10</AppVesion>");
            StartWeb();
            string output = run.Play("frames 60", "show _UIRoot", "click _UIRoot/UICheckData/DownTip/GoToDown", "frames 60", "show");
            string shown = GameRun.Shown(output, "show _UIRoot");
            Assert.NotNull(GameRun.Part(shown, "DownTip"));
            Assert.Null(GameRun.Part(shown, "UILogin"));
            Assert.Contains("download.html", GameRun.Shown(output, "click _UIRoot/UICheckData/DownTip/GoToDown"));
            // The start stops at the prompt, so PlayerManager never appears.
            Assert.DoesNotContain("[PlayerManager]", GameRun.Shown(output, "show"));
        }

        [Fact]
        public void NewerAssetsAreDownloadedCountedRecordedAndNotFetchedAgain()
        {
            StartWeb();
            // Eight frames in, the download is checked while its progress panel is still shown.
            string output = run.Play("frames 8", "show _UIRoot/UICheckData/ObjProcess", "frames 60");
            Assert.Contains("Label_process [UILabel text=\"Downloading 100%", GameRun.Shown(output, "show _UIRoot/UICheckData/ObjProcess"));
            string saved = Path.Combine(run.Data, "PC", "b.dfont.unity3d");
            Assert.Equal(File.ReadAllText(Path.Combine(run.Assets, "res", "PC", "b.dfont.unity3d")), File.ReadAllText(saved));
            string prefs = File.ReadAllText(Path.Combine(run.Data, "PlayerPrefs.txt"));
            Assert.Contains("K_XAL", prefs);
            Assert.Contains("Name=\"b.dfont.unity3d\" Version=\"2\"", prefs);
            lock (webLog)
            {
                // The bundle must be fetched exactly once.
                Assert.Single(webLog.FindAll(l => l.Contains("b.dfont.unity3d")));
                webLog.Clear();
            }

            // Same data folder: version 2 is recorded in PlayerPrefs, so the bundle must not be
            // fetched again.
            output = run.Play("frames 60", "show _UIRoot/UICheckData");
            Assert.Contains("Resources are up to date", output);
            lock (webLog)
                Assert.Empty(webLog.FindAll(l => l.Contains("b.dfont.unity3d")));
        }

        public void Dispose()
        {
            // web is null when the test never started the server or already stopped it.
            if (web != null)
                web.Dispose();
            run.Dispose();
        }
    }
}
