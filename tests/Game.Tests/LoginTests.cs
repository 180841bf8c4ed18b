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
        const string Login = "_UIRoot/UILogin/Login";
        const string Register = "_UIRoot/UILogin/Register/Function";
        const string Servers = "_UIRoot/UILogin/ServerList";

        readonly GameRun run = new GameRun();
        readonly List<string> serverLog = new List<string>();
        readonly GameServer.Server server;

        public LoginTests()
        {
            int web = GameRun.FreePort(), login = GameRun.FreePort(), game = GameRun.FreePort();
            run.UseWebPort(web);
            run.Edit("AppConfig.xml", "<Port>9001</Port>", "<Port>" + login + "</Port>");
            string servers = Path.Combine(run.Data, "..", "servers.xml");
            File.WriteAllText(servers, File.ReadAllText(Path.Combine(GameRun.ProjectRoot(), "stubs", "GameServer", "servers.xml")).Replace("<Port>9002</Port>", "<Port>" + game + "</Port>"));
            server = new GameServer.Server(run.Assets, servers, Path.Combine(run.Data, "..", "accounts.xml"), line => { lock (serverLog) serverLog.Add(line); });
            server.Start();
        }

        string Text(int id)
        {
            foreach (XElement s in XDocument.Load(Path.Combine(run.Assets, "String_cn.xml")).Root.Elements("S"))
            {
                if ((int)s.Attribute("ID") == id)
                    return s.Value;
            }
            throw new KeyNotFoundException(id.ToString());
        }

        bool Logged(string text)
        {
            lock (serverLog)
                return serverLog.Exists(l => l.Contains(text));
        }

        /// <summary>
        /// Frames until the server has answered: real time passes between them.
        /// </summary>
        static IEnumerable<string> Wait()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(150);
                yield return "frames 3";
            }
        }

        IEnumerable<string> RegisterScript(string name, string password1, string password2)
        {
            yield return "frames 60";
            yield return "click " + Login + "/BtnRegister";
            yield return "type " + Register + "/iName " + name;
            yield return "type " + Register + "/iPassword1 " + password1;
            yield return "type " + Register + "/iPassword2 " + password2;
            yield return "click " + Register + "/BtnRegister";
            foreach (string wait in Wait())
                yield return wait;
            yield return "show _UIRoot";
        }

        IEnumerable<string> LoginScript(string name, string password)
        {
            yield return "frames 60";
            yield return "type " + Login + "/iAccount " + name;
            yield return "type " + Login + "/iPassword " + password;
            yield return "click " + Login + "/BtnLogin";
            foreach (string wait in Wait())
                yield return wait;
            yield return "show _UIRoot";
        }

        [Fact]
        public void RegisterRefusesAnEmptyNameAndUnequalPasswordsAndLogsANewAccountIn()
        {
            string shown = GameRun.Shown(run.Play(RegisterScript("", "pw", "pw")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(150022) + "\"]", GameRun.Part(shown, "Content"));

            shown = GameRun.Shown(run.Play(RegisterScript("alice1", "pw1", "pw2")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(160205) + "\"]", GameRun.Part(shown, "Content"));
            Assert.False(Logged("UserLoginRegisterCmd"));

            shown = GameRun.Shown(run.Play(RegisterScript("alice1", "pw1", "pw1")), "show _UIRoot");
            Assert.True(Logged("recv login#") && Logged("UserLoginRegisterCmd"));
            Assert.True(Logged("UserLoginnewInLoginCmd"));
            Assert.Equal("ServerList [UIServerList]", GameRun.Part(shown, "ServerList"));
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndShowsTheServerListForTheRightOne()
        {
            run.Play(RegisterScript("bob2", "secret", "secret"));
            string shown = GameRun.Shown(run.Play(LoginScript("bob2", "wrong")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(109102) + "\"]", GameRun.Part(shown, "Content"));
            Assert.Equal("ServerList (hidden)", GameRun.Part(shown, "ServerList"));

            shown = GameRun.Shown(run.Play(LoginScript("bob2", "secret")), "show _UIRoot");
            Assert.Equal("ServerList [UIServerList]", GameRun.Part(shown, "ServerList"));
            Assert.StartsWith("MaxServer1 [Item_MaxServer]", GameRun.Part(shown, "MaxServer1"));
        }

        /// <summary>
        /// Runs frames (up to 10 s) until the server has logged the text, then lets the client take
        /// it in.
        /// </summary>
        IEnumerable<string> WaitFor(string text)
        {
            for (int i = 0; i < 100 && !Logged(text); i++)
            {
                Thread.Sleep(100);
                yield return "frames 2";
            }
            Assert.True(Logged(text), "server never logged " + text);
            Thread.Sleep(150);
            yield return "frames 5";
        }

        IEnumerable<string> EnterScript(Func<IEnumerable<string>> inGame)
        {
            foreach (string command in RegisterScript("carol3", "pw", "pw"))
                yield return command;
            foreach (string command in WaitFor("ServerListCmd"))
                yield return command;
            yield return "show " + Servers;
            yield return "click " + Servers + "/Panel_MaxServer/Grid/MaxServer1";
            yield return "click " + Servers + "/Panel_MinServer/Grid/MinServer1";
            yield return "click " + Servers + "/BtnEnter";
            foreach (string command in WaitFor("EnterGameCmd"))
                yield return command;
            yield return "frames 30";
            yield return "show _UIRoot";
            foreach (string command in inGame())
                yield return command;
        }

        const string LastServerLabel = "Label [UILabel text=\"Server 1\"]";

        /// <summary>
        /// The line under the last-server item: its label, when it has one.
        /// </summary>
        static string LastServerPart(string shown)
        {
            string[] lines = shown.Split('\n');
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
            string list = GameRun.Shown(output, "show " + Servers);
            Assert.StartsWith("MaxServer1 [Item_MaxServer]", GameRun.Part(list, "MaxServer1"));
            Assert.True(Logged("SelectServerQuestCmd {") && Logged("zoneid=1"));

            string hud = GameRun.Shown(output, "show _UIRoot");
            Assert.Null(GameRun.Part(hud, "UILogin"));
            foreach (string window in new[] { "UITopLeft [UITopLeft_New]", "UITopRight [UITopRight]", "UILeft [UILeft_new]", "UIBottom [UIBottom_new]", "UIBottomLeft [UIBottomLeft]" })
                Assert.Contains(window, hud);
            Assert.Equal("LabelLV [UILabel text=\"1\"]", GameRun.Part(hud, "LabelLV"));
            Assert.Contains("LabProNum [UILabel text=\"100/100\"]", hud);
            Assert.StartsWith("UIRechargeSystem [UIRechargeSyetem]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIRechargeSystem"), "UIRechargeSystem"));

            Assert.NotEqual(LastServerLabel, LastServerPart(list));
            string again = GameRun.Shown(run.Play(LoginScript("carol3", "pw")), "show _UIRoot");
            Assert.Equal(LastServerLabel, LastServerPart(again));
        }

        IEnumerable<string> Pushes()
        {
            server.Command("send MSGS2C_COPYROOM_REENTER remaincount=3");
            foreach (string command in WaitFor("remaincount=3"))
                yield return command;
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnCancel";
            server.Command("send MSGS2C_COPYROOM_REENTER remaincount=0");
            foreach (string command in WaitFor("remaincount=0"))
                yield return command;
            yield return "show _UIRoot/UIMessageTip";
            server.Command("send MSGS2C_MISC_VITALITY_REACH nVitalityID=1 isRealReach=1 doNum=1 nCurPoint=40");
            foreach (string command in WaitFor("nCurPoint=40"))
                yield return command;
            yield return "show _UIRoot/UIBottomTip";
        }

        [Fact]
        public void ServerPushesReachTheirHandlers()
        {
            string output = run.Play(EnterScript(Pushes));
            string[] tips = output.Split("> show _UIRoot/UIMessageTip");
            Assert.Equal(3, tips.Length);
            Assert.Contains("3", GameRun.Part(tips[1], "Content"));
            Assert.StartsWith("BtnCancel [UIButton]", GameRun.Part(tips[1], "BtnCancel"));
            Assert.Equal("BtnCancel (hidden)", GameRun.Part(tips[2], "BtnCancel"));
            Assert.DoesNotContain("3", GameRun.Part(tips[2], "Content"));
            Assert.Contains(Text(300101), GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomTip"), "Label"));
        }

        public void Dispose()
        {
            server.Stop();
            run.Dispose();
        }
    }
}
