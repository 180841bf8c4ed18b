using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A game run against the server stand-in on ports of its own: the way in, the server's log,
    /// and the string table. Each test class that plays with the server holds one.
    /// </summary>
    public sealed class ServerRun : IDisposable
    {
        public const string Login = "_UIRoot/UILogin/Login";
        public const string Register = "_UIRoot/UILogin/Register/Function";
        public const string Servers = "_UIRoot/UILogin/ServerList";

        public readonly GameRun Run = new GameRun();
        public readonly GameServer.Server Server;
        readonly List<string> serverLog = new List<string>();

        /// <summary>
        /// Starts the server stand-in; config, when given, changes the text of its servers.xml
        /// first (e.g. the new role's state).
        /// </summary>
        public ServerRun(Func<string, string> config = null)
        {
            int web = GameRun.FreePort(), login = GameRun.FreePort(), game = GameRun.FreePort();
            Run.UseWebPort(web);
            Run.Edit("AppConfig.xml", "<Port>9001</Port>", "<Port>" + login + "</Port>");
            string servers = Path.Combine(Run.Data, "..", "servers.xml");
            string text = File.ReadAllText(Path.Combine(GameRun.ProjectRoot(), "stubs", "GameServer", "servers.xml")).Replace("<Port>9002</Port>", "<Port>" + game + "</Port>");
            File.WriteAllText(servers, config == null ? text : config(text));
            Server = new GameServer.Server(Run.Assets, servers, Path.Combine(Run.Data, "..", "accounts.xml"), line => { lock (serverLog) serverLog.Add(line); });
            Server.Start();
        }

        public string Text(int id)
        {
            foreach (XElement s in XDocument.Load(Path.Combine(Run.Assets, "String_cn.xml")).Root.Elements("S"))
            {
                if ((int)s.Attribute("ID") == id)
                    return s.Value;
            }
            throw new KeyNotFoundException(id.ToString());
        }

        public bool Logged(string text)
        {
            lock (serverLog)
                return serverLog.Exists(l => l.Contains(text));
        }

        /// <summary>
        /// How many lines of the server's log hold the text.
        /// </summary>
        public int LoggedCount(string text)
        {
            lock (serverLog)
                return serverLog.FindAll(l => l.Contains(text)).Count;
        }

        /// <summary>
        /// Frames until the server has answered: real time passes between them.
        /// </summary>
        public static IEnumerable<string> Wait()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(150);
                yield return "frames 3";
            }
        }

        /// <summary>
        /// Frames until the server's log has been quiet for 0.3 s (up to 10 s): the exchanges
        /// of a login, however many, are over, and nothing is awaited when none was sent.
        /// </summary>
        public IEnumerable<string> Settle()
        {
            int count = LoggedCount(string.Empty);
            for (int i = 0, quiet = 0; i < 100 && quiet < 3; i++)
            {
                Thread.Sleep(100);
                yield return "frames 2";
                int now = LoggedCount(string.Empty);
                quiet = now == count ? quiet + 1 : 0;
                count = now;
            }
            yield return "frames 3";
        }

        /// <summary>
        /// Runs frames (up to 10 s) until the server has logged the text, then lets the client take
        /// it in.
        /// </summary>
        public IEnumerable<string> WaitFor(string text)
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

        /// <summary>
        /// Types a command on the server's console, then lets the client take in what it sent.
        /// </summary>
        public IEnumerable<string> Send(string command)
        {
            Server.Command(command);
            foreach (string wait in Wait())
                yield return wait;
        }

        public IEnumerable<string> RegisterScript(string name, string password1, string password2)
        {
            yield return "frames 60";
            yield return "click " + Login + "/BtnRegister";
            yield return "type " + Register + "/iName " + name;
            yield return "type " + Register + "/iPassword1 " + password1;
            yield return "type " + Register + "/iPassword2 " + password2;
            yield return "click " + Register + "/BtnRegister";
            foreach (string wait in Settle())
                yield return wait;
            yield return "show _UIRoot";
        }

        public IEnumerable<string> LoginScript(string name, string password)
        {
            yield return "frames 60";
            yield return "type " + Login + "/iAccount " + name;
            yield return "type " + Login + "/iPassword " + password;
            yield return "click " + Login + "/BtnLogin";
            foreach (string wait in Settle())
                yield return wait;
            yield return "show _UIRoot";
        }

        /// <summary>
        /// Registers a new account, enters the game on the first server, shows _UIRoot, then plays
        /// the commands of inGame (made lazily, so they may act on the server as they go).
        /// </summary>
        public IEnumerable<string> EnterScript(Func<IEnumerable<string>> inGame, string name = "carol3")
        {
            foreach (string command in RegisterScript(name, "pw", "pw"))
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

        /// <summary>
        /// Enters the game, plays the commands and returns all the game printed.
        /// </summary>
        public string Play(Func<IEnumerable<string>> inGame)
        {
            return Run.Play(EnterScript(inGame));
        }

        public void Dispose()
        {
            Server.Stop();
            Run.Dispose();
        }
    }
}
