using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
            int web = FreePort(), login = FreePort(), game = FreePort();
            run.UseWebPort(web);
            run.Edit("AppConfig.xml", "<Port>9001</Port>", "<Port>" + login + "</Port>");
            string servers = Path.Combine(run.Data, "..", "servers.xml");
            File.WriteAllText(servers, File.ReadAllText(Path.Combine(GameRun.ProjectRoot(), "stubs", "GameServer", "servers.xml")).Replace("<Port>9002</Port>", "<Port>" + game + "</Port>"));
            server = new GameServer.Server(run.Assets, servers, Path.Combine(run.Data, "..", "accounts.xml"), line => { lock (serverLog) serverLog.Add(line); });
            server.Start();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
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

        static string Shown(string output, string command)
        {
            int at = output.LastIndexOf("> " + command, StringComparison.Ordinal);
            Assert.True(at >= 0, "no command " + command);
            return output.Substring(at);
        }

        static string Part(string shown, string name)
        {
            foreach (string line in shown.Split('\n'))
            {
                if (line.TrimStart().StartsWith(name + " ") || line.Trim() == name)
                    return line.Trim();
            }
            return null;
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
            string shown = Shown(run.Play(RegisterScript("", "pw", "pw")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(150022) + "\"]", Part(shown, "Content"));

            shown = Shown(run.Play(RegisterScript("alice1", "pw1", "pw2")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(160205) + "\"]", Part(shown, "Content"));
            Assert.False(Logged("UserLoginRegisterCmd"));

            shown = Shown(run.Play(RegisterScript("alice1", "pw1", "pw1")), "show _UIRoot");
            Assert.True(Logged("recv login#") && Logged("UserLoginRegisterCmd"));
            Assert.True(Logged("UserLoginnewInLoginCmd"));
            Assert.Equal("ServerList [UIServerList]", Part(shown, "ServerList"));
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndShowsTheServerListForTheRightOne()
        {
            run.Play(RegisterScript("bob2", "secret", "secret"));
            string shown = Shown(run.Play(LoginScript("bob2", "wrong")), "show _UIRoot");
            Assert.Equal("Content [UILabel text=\"" + Text(109102) + "\"]", Part(shown, "Content"));
            Assert.Equal("ServerList (hidden)", Part(shown, "ServerList"));

            shown = Shown(run.Play(LoginScript("bob2", "secret")), "show _UIRoot");
            Assert.Equal("ServerList [UIServerList]", Part(shown, "ServerList"));
            Assert.Equal("MaxServer1 [Item_MaxServer]", Part(shown, "MaxServer1"));
        }

        public void Dispose()
        {
            server.Stop();
            run.Dispose();
        }
    }
}
