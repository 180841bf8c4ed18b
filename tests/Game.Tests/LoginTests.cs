using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The way in: register, log in, the server list and entering the game, through the host
    /// against the server stand-in, each run on ports of its own.
    /// </summary>
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// xUnit makes an instance per test, so each test gets its own server run and its own
        /// ports.
        /// </summary>
        readonly ServerRun game = new ServerRun();

        string Text(int id) => game.Text(id);

        bool Logged(string text) => game.Logged(text);

        IEnumerable<string> RegisterScript(string name, string password1, string password2) => game.RegisterScript(name, password1, password2);

        IEnumerable<string> LoginScript(string name, string password) => game.LoginScript(name, password);

        IEnumerable<string> WaitFor(string text) => game.WaitFor(text);

        GameRun run => game.Run;

        [Fact]
        public void RegisterRefusesAnEmptyNameAndUnequalPasswordsAndLogsANewAccountIn()
        {
            string shown = GameRun.Shown(run.Play(RegisterScript("", "pw", "pw")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(150022) + "\"]", GameRun.Part(shown, "Content"));

            shown = GameRun.Shown(run.Play(RegisterScript("alice1", "pw1", "pw2")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(160205) + "\"]", GameRun.Part(shown, "Content"));
            // Neither refused form reached the server: no register command is logged in this run.
            Assert.False(Logged("UserLoginRegisterCmd"));

            shown = GameRun.Shown(run.Play(RegisterScript("alice1", "pw1", "pw1")), "show _UIRoot");
            // A valid registration goes straight on to the login. Both the register command and
            // the new-in-login command are logged, and the server list shows.
            Assert.True(Logged("recv login#") && Logged("UserLoginRegisterCmd"));
            Assert.True(Logged("UserLoginnewInLoginCmd"));
            Assert.Equal("ServerList [UIServerList]", GameRun.Part(shown, "ServerList"));
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndShowsTheServerListForTheRightOne()
        {
            // The account registered here stays on the server for the logins that follow in the
            // same run.
            run.Play(RegisterScript("bob2", "secret", "secret"));
            string shown = GameRun.Shown(run.Play(LoginScript("bob2", "wrong")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(109102) + "\"]", GameRun.Part(shown, "Content"));
            Assert.Equal("ServerList (hidden)", GameRun.Part(shown, "ServerList"));

            shown = GameRun.Shown(run.Play(LoginScript("bob2", "secret")), "show _UIRoot");
            Assert.Equal("ServerList [UIServerList]", GameRun.Part(shown, "ServerList"));
            Assert.StartsWith("MaxServer1 [Item_MaxServer]", GameRun.Part(shown, "MaxServer1"));
        }

        IEnumerable<string> EnterScript(Func<IEnumerable<string>> inGame) => game.EnterScript(inGame);

        const string LastServerLabel = "Label [UILabel text=\"Server 1\"]";

        /// <summary>
        /// The line under the last-server item: its label, when it has one.
        /// </summary>
        static string LastServerPart(string shown)
        {
            string[] lines = shown.Split('\n');
            // This takes the first line naming the item. The line after it is read as the item's
            // label, and null is returned when the item is the last line.
            int at = Array.FindIndex(lines, l => l.TrimStart().StartsWith("Item_LastServer"));
            Assert.True(at >= 0);
            return at + 1 < lines.Length ? lines[at + 1].Trim() : null;
        }

        IEnumerable<string> UseHud()
        {
            yield return "click _UIRoot/UITopLeft/Btns/Btn_VIP";
            yield return "show _UIRoot/UIRechargeSystem";
        }

        [Fact]
        public void PickingAServerEntersTheGameAndTheHudShowsThePlayer()
        {
            string output = run.Play(EnterScript(UseHud));
            string list = GameRun.Shown(output, "show " + ServerRun.Servers);
            Assert.StartsWith("MaxServer1 [Item_MaxServer]", GameRun.Part(list, "MaxServer1"));
            Assert.True(Logged("SelectServerQuestCmd {") && Logged("zoneid=1"));

            string hud = GameRun.Shown(output, "show _UIRoot");
            Assert.Null(GameRun.Part(hud, "UILogin"));
            foreach (string window in new[] { "UITopLeft [UITopLeft_New]", "UITopRight [UITopRight]", "UILeft [UILeft_new]", "UIBottom [UIBottom_new]", "UIBottomLeft [UIBottomLeft]" })
                Assert.Contains(window, hud);
            Assert.Equal("LabelLV [UILabel text=\"1\"]", GameRun.Part(hud, "LabelLV"));
            Assert.Contains("LabProNum [UILabel text=\"100/100\"]", hud);
            Assert.StartsWith("UIRechargeSystem [UIRechargeSyetem]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIRechargeSystem"), "UIRechargeSystem"));

            // Before entering, the last-server item does not read Server 1; a new login afterwards
            // does, so the server picked is remembered.
            Assert.NotEqual(LastServerLabel, LastServerPart(list));
            string again = GameRun.Shown(run.Play(LoginScript("carol3", "pw")), "show _UIRoot");
            Assert.Equal(LastServerLabel, LastServerPart(again));
        }

        /// <summary>
        /// An iterator body runs only as its steps are enumerated, so each push goes out when play
        /// reaches it, after the earlier steps have been yielded. WaitFor then waits for the push's
        /// field to appear in the log.
        /// </summary>
        IEnumerable<string> Pushes()
        {
            game.Server.Command("send MSGS2C_COPYROOM_REENTER remaincount=3");
            foreach (string command in WaitFor("remaincount=3"))
                yield return command;
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnCancel";
            game.Server.Command("send MSGS2C_COPYROOM_REENTER remaincount=0");
            foreach (string command in WaitFor("remaincount=0"))
                yield return command;
            yield return "show _UIRoot/UIMessageTip";
            game.Server.Command("send MSGS2C_MISC_VITALITY_REACH nVitalityID=1 isRealReach=1 doNum=1 nCurPoint=40");
            foreach (string command in WaitFor("nCurPoint=40"))
                yield return command;
            yield return "show _UIRoot/UIBottomTip";
        }

        [Fact]
        public void ServerPushesReachTheirHandlers()
        {
            string output = run.Play(EnterScript(Pushes));
            // The two tip shows give three pieces.
            string[] tips = output.Split("> show _UIRoot/UIMessageTip");
            Assert.Equal(3, tips.Length);
            Assert.Contains("3", GameRun.Part(tips[1], "Content"));
            Assert.StartsWith("BtnCancel [UIButton]", GameRun.Part(tips[1], "BtnCancel"));
            // With remaincount=0 the tip has no cancel button and shows no count.
            Assert.Equal("BtnCancel (hidden)", GameRun.Part(tips[2], "BtnCancel"));
            Assert.DoesNotContain("3", GameRun.Part(tips[2], "Content"));
            Assert.Contains(Text(300101), GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomTip"), "Label"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
