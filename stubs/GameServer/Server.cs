// Stand-in for the game's login server, game servers and resource web server, in one process on
// 127.0.0.1. It speaks the game's frames (NetClient) and message classes, logs every message it
// receives by name and fields, answers the way into the game (register, sign-in, server list,
// server choice, game server sign-in with the role list, enter game with the player's data
// blobs) and pushes any message typed on its console. No game rules live in it.
// Ports: the web server's from BaseConfig's app-config URL, the login server's from the app
// config's LocalNet and OuterNet, each game server's from servers.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.ProtocolBuffers;
using LoginCmd;

namespace GameServer
{
    public class Server
    {
        /// <summary>
        /// The address the login server gives for its game servers.
        /// </summary>
        const string GameIp = "127.0.0.1";

        class Connection
        {
            public NetClient Net;
            /// <summary>
            /// "login" or "game".
            /// </summary>
            public string Kind;
            public int Number;
            /// <summary>
            /// The signed-in account, 0 before.
            /// </summary>
            public uint Accid;
            public int Zone;

            public override string ToString()
            {
                return Kind + "#" + Number;
            }
        }

        readonly string assets;
        readonly string accountsFile;
        readonly ServerConfig config;
        readonly Action<string> log;
        readonly object state = new object();
        readonly List<Connection> connections = new List<Connection>();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<Thread> threads = new List<Thread>();
        // accid -> (key, zone) handed out with a server choice, for the game server's sign-in.
        readonly Dictionary<uint, KeyValuePair<uint, int>> keys = new Dictionary<uint, KeyValuePair<uint, int>>();
        readonly Random random = new Random();
        Accounts accounts;
        WebServer web;
        volatile bool running;
        int connectionCount;

        public int WebPort { get; private set; }
        public List<int> LoginPorts { get; private set; }

        /// <summary>
        /// A server over the StreamingAssets folder assets, the servers.xml at serversFile and the
        /// accounts file at accountsFile (made when missing); every line it logs goes to log.
        /// </summary>
        public Server(string assets, string serversFile, string accountsFile, Action<string> log)
        {
            this.assets = Path.GetFullPath(assets);
            this.accountsFile = Path.GetFullPath(accountsFile);
            this.log = log;
            config = ServerConfig.Load(serversFile);

            XMLBaseConfig baseConfig = MyXML.LoadXml<XMLBaseConfig>(Path.Combine(this.assets, "BaseConfig.unity3d"), true);
            BaseInfo info = baseConfig.baseList.FirstOrDefault(b => b.ConfigID == baseConfig.ConfigID);
            if (info == null)
                throw new InvalidDataException("BaseConfig names no config " + baseConfig.ConfigID);
            WebPort = new Uri(info.AppConfigUrl).Port;

            XMLAppConfig appConfig = MyXML.LoadXml<XMLAppConfig>(Path.Combine(this.assets, "AppConfig.xml"), true);
            LoginPorts = new[] { appConfig.LocalNet.Port, appConfig.OuterNet.Port }.Where(p => p > 0).Distinct().ToList();
        }

        public void Start()
        {
            accounts = Accounts.Load(accountsFile);
            running = true;
            web = new WebServer(assets, WebPort, log);
            log("web server on http://127.0.0.1:" + WebPort + "/ serving " + assets);
            foreach (int port in LoginPorts)
            {
                Listen(port, "login", 0);
                log("login server on 127.0.0.1:" + port);
            }
            foreach (ZoneConfig zone in config.Servers)
            {
                Listen(zone.Port, "game", zone.ZoneId);
                log("game server " + zone.ZoneId + " \"" + zone.Name + "\" on 127.0.0.1:" + zone.Port);
            }
            log("accounts in " + accountsFile);
            Thread pump = new Thread(Pump) { IsBackground = true, Name = "server pump" };
            threads.Add(pump);
            pump.Start();
        }

        public void Stop()
        {
            running = false;
            foreach (TcpListener listener in listeners)
                listener.Stop();
            lock (state)
            {
                foreach (Connection c in connections)
                    c.Net.Close();
                connections.Clear();
            }
            foreach (Thread t in threads)
                t.Join(2000);
            listeners.Clear();
            threads.Clear();
            if (web != null)
                web.Dispose();
            web = null;
        }

        void Listen(int port, string kind, int zone)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            Thread accept = new Thread(() => Accept(listener, kind, zone)) { IsBackground = true, Name = kind + " " + port };
            threads.Add(accept);
            accept.Start();
        }

        void Accept(TcpListener listener, string kind, int zone)
        {
            while (running)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                Connection c = new Connection { Net = new NetClient(socket), Kind = kind, Zone = zone, Number = Interlocked.Increment(ref connectionCount) };
                lock (state)
                    connections.Add(c);
                log(c + " connected from " + c.Net.Remote);
            }
        }

        /// <summary>
        /// Handles what every connection received, one message at a time, and drops the closed ones.
        /// </summary>
        void Pump()
        {
            while (running)
            {
                lock (state)
                {
                    foreach (Connection c in connections.ToArray())
                    {
                        byte[] body;
                        while ((body = c.Net.Receive()) != null)
                        {
                            log("recv " + c + " " + Messages.Describe(body));
                            try
                            {
                                Handle(c, new CmdInfo(body));
                            }
                            catch (Exception e)
                            {
                                log("error " + c + ": " + e);
                            }
                        }
                        if (!c.Net.IsConnect())
                        {
                            connections.Remove(c);
                            log(c + " closed");
                        }
                    }
                }
                Thread.Sleep(5);
            }
        }

        void Send(Connection c, MsgBase msg)
        {
            c.Net.Send(MySerializer.Serialize(msg));
            log("sent " + c + " " + Messages.Describe(msg));
        }

        void Handle(Connection c, CmdInfo cmd)
        {
            if (c.Kind == "login")
            {
                switch (cmd.cmd)
                {
                    case UserLoginRegisterCmd.CMD:
                        OnRegister(c, MySerializer.Deserialize<UserLoginRegisterCmd>(cmd.body));
                        break;
                    case UserLoginnewInLoginCmd.CMD:
                        OnLogin(c, MySerializer.Deserialize<UserLoginnewInLoginCmd>(cmd.body));
                        break;
                    case SelectServerQuestCmd.CMD:
                        OnSelectServer(c, MySerializer.Deserialize<SelectServerQuestCmd>(cmd.body));
                        break;
                }
            }
            else
            {
                switch (cmd.cmd)
                {
                    case UserLoginGameCmd.CMD:
                        OnLoginGame(c, MySerializer.Deserialize<UserLoginGameCmd>(cmd.body));
                        break;
                    case SelectUserCmd.CMD:
                        OnSelectUser(c, MySerializer.Deserialize<SelectUserCmd>(cmd.body));
                        break;
                    case SelectChangeName.CMD:
                        OnChangeName(c, MySerializer.Deserialize<SelectChangeName>(cmd.body));
                        break;
                }
            }
        }

        #region login server
        static bool BadName(string name, string password)
        {
            return string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password);
        }

        void OnRegister(Connection c, UserLoginRegisterCmd msg)
        {
            UserRegisterReturnCmd answer = new UserRegisterReturnCmd();
            if (BadName(msg.pstrName, msg.pstrPassword))
            {
                answer.nResult = (int)ELoginResult.BadNameOrPassword;
            }
            else if (accounts.Find(msg.pstrName) != null)
            {
                answer.nResult = (int)ELoginResult.NameTaken;
            }
            else
            {
                Account account = new Account { Accid = accounts.NextAccid++, Name = msg.pstrName, PasswordHash = Accounts.Hash(msg.pstrPassword) };
                accounts.List.Add(account);
                accounts.Save(accountsFile);
                log("account " + account.Accid + " \"" + account.Name + "\" registered");
            }
            Send(c, answer);
        }

        void OnLogin(Connection c, UserLoginnewInLoginCmd msg)
        {
            UserLoginReturnCmd answer = new UserLoginReturnCmd();
            Account account = accounts.Find(msg.pstrName);
            if (BadName(msg.pstrName, msg.pstrPassword))
                answer.nResult = (int)ELoginResult.BadNameOrPassword;
            else if (account == null)
                answer.nResult = (int)ELoginResult.NoAccount;
            else if (account.PasswordHash != Accounts.Hash(msg.pstrPassword))
                answer.nResult = (int)ELoginResult.WrongPassword;
            else
                answer.accid = c.Accid = account.Accid;
            Send(c, answer);
            if (answer.nResult != (int)ELoginResult.Success)
                return;

            ServerListCmd list = new ServerListCmd();
            list.lastzoneid = account.LastZone;
            list.data = config.Servers.Select(z => new ServerInfo
            {
                zoneid = z.ZoneId,
                zoneindex = z.ZoneIndex,
                szName = z.Name,
                state = z.State,
                gametype = z.GameType,
                mark = z.Mark,
                userNum = account.Roles.Count(r => r.Zone == z.ZoneId),
            }).ToArray();
            Send(c, list);
        }

        void OnSelectServer(Connection c, SelectServerQuestCmd msg)
        {
            SelectServerReturnCmd answer = new SelectServerReturnCmd();
            ZoneConfig zone = config.Find(msg.zoneid);
            if (c.Accid == 0 || msg.accid != c.Accid)
            {
                answer.nResult = (int)ELoginResult.NotSignedIn;
            }
            else if (zone == null)
            {
                answer.nResult = (int)ELoginResult.NoServer;
            }
            else
            {
                uint key = (uint)random.Next(1, int.MaxValue);
                keys[c.Accid] = new KeyValuePair<uint, int>(key, zone.ZoneId);
                answer.zoneid = zone.ZoneId;
                answer.ip = GameIp;
                answer.port = zone.Port;
                answer.loginkey = key;
            }
            Send(c, answer);
        }
        #endregion

        #region game server
        void OnLoginGame(Connection c, UserLoginGameCmd msg)
        {
            SelectUserInfoListCmd answer = new SelectUserInfoListCmd();
            KeyValuePair<uint, int> key;
            Account account = accounts.Find(msg.accid);
            if (account == null || !keys.TryGetValue(msg.accid, out key) || key.Key != msg.loginkey || key.Value != msg.zoneid || c.Zone != msg.zoneid)
            {
                answer.nResult = (int)ELoginResult.NotSignedIn;
                answer.data = new SelectUserInfo[0];
                Send(c, answer);
                return;
            }
            keys.Remove(msg.accid);
            c.Accid = account.Accid;
            if (!account.Roles.Any(r => r.Zone == c.Zone))
            {
                // The way in has no role making: an account's first entry to a server makes its
                // role there, named after the account, from servers.xml's NewRole.
                RoleData role = config.NewRole.Copy();
                role.Zone = c.Zone;
                role.CharID = accounts.NextCharID++;
                role.Name = account.Name;
                role.CreateTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                account.Roles.Add(role);
                accounts.Save(accountsFile);
                log("role " + role.CharID + " \"" + role.Name + "\" made on server " + c.Zone);
            }
            answer.data = account.Roles.Where(r => r.Zone == c.Zone)
                .Select(r => new SelectUserInfo { CharID = r.CharID, CharName = r.Name, Createtime = r.CreateTime, ChangeName = r.ChangeName }).ToArray();
            Send(c, answer);
        }

        /// <summary>
        /// A role whose name must change takes the new name and enters the game.
        /// </summary>
        void OnChangeName(Connection c, SelectChangeName msg)
        {
            Account account = accounts.Find(c.Accid);
            RoleData role = account == null ? null : account.Roles.FirstOrDefault(r => r.Zone == c.Zone && r.CharID == msg.id);
            if (role != null)
            {
                role.Name = msg.name;
                role.ChangeName = 0;
                log("role " + role.CharID + " renamed \"" + role.Name + "\"");
            }
            OnSelectUser(c, new SelectUserCmd { CharID = msg.id });
        }

        void OnSelectUser(Connection c, SelectUserCmd msg)
        {
            EnterGameCmd answer = new EnterGameCmd();
            Account account = accounts.Find(c.Accid);
            RoleData role = account == null ? null : account.Roles.FirstOrDefault(r => r.Zone == c.Zone && r.CharID == msg.CharID);
            if (account == null)
            {
                answer.nResult = (int)ELoginResult.NotSignedIn;
            }
            else if (role == null)
            {
                answer.nResult = (int)ELoginResult.NoRole;
            }
            else
            {
                account.LastZone = c.Zone;
                accounts.Save(accountsFile);
                FillEnterGame(answer, role);
            }
            Send(c, answer);
        }

        /// <summary>
        /// The role's values and its data blobs, each written as the method that reads it reads:
        /// a bag (Player.DeserializePackeg) and the storage (DataManager.DeserializeStorage) are
        /// the capacity, the goods count, then per goods its slot and Goods.SetBaseInfo's fields;
        /// the equipment (Player.DeserializeEquipment) is the count, then per goods its EQUIP_POS
        /// and Goods.SetBaseInfo's fields; vitality (DataManager.SetVitalityData) is its goal
        /// count, per goal its script index, times done and state, its stage count (none here) and
        /// its points.
        /// </summary>
        static void FillEnterGame(EnterGameCmd msg, RoleData role)
        {
            msg.id = role.CharID;
            msg.name = role.Name;
            msg.level = role.Level;
            msg.occupation = role.Occupation;
            msg.gender = role.Gender;
            msg.createtime = role.CreateTime;
            msg.hp = role.Hp;
            msg.maxhp = role.MaxHp;
            msg.mp = role.Mp;
            msg.maxmp = role.MaxMp;
            msg.exp = role.Exp;
            msg.servertime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The money list holds each currency's amount at its EMoneyList value.
            msg.money = new uint[role.Money.Count == 0 ? 0 : role.Money.Max(m => (int)m.Type) + 1];
            foreach (MoneyData money in role.Money)
                msg.money[(int)money.Type] = money.Value;
            msg.packet = Bag(role.BagSize, role.Bag);
            msg.equippacket = Bag(role.EquipBagSize, role.EquipBag);
            msg.questpacket = Bag(role.QuestBagSize, role.QuestBag);
            BinarySerializer equipment = new BinarySerializer();
            WriteGoods(equipment, role.Equipment);
            msg.equipment = equipment.ToArray();
            msg.storage = Bag(role.StorageSize, role.Storage);
            BinarySerializer vitality = new BinarySerializer();
            vitality.WriteInt(role.VitalityGoals.Count);
            foreach (VitalityGoalData goal in role.VitalityGoals)
            {
                vitality.WriteInt(goal.ID);
                vitality.WriteInt(goal.Done);
                vitality.WriteInt(goal.State);
            }
            vitality.WriteInt(0);
            vitality.WriteInt(role.Vitality);
            msg.vitality = vitality.ToArray();
            msg.fightprops = role.FightProperties.ToArray();
            msg.fashions = role.Fashions.ToArray();
            msg.defaultfashion = role.DefaultFashion;
            msg.titles = role.Titles.ToArray();
            msg.titleid = role.TitleID;
            msg.medals = role.Medals.ToArray();
            msg.ridelevel = role.RideLevel;
            msg.rideexp = role.RideExp;
            msg.riderank = role.RideRank;
            msg.genielevel = role.GenieLevel;
            msg.genieupexp = role.GenieUpExp;
            msg.genieuseevoid = role.GenieUseEvoID;
            msg.genieevoexp = role.GenieEvoExp;
            msg.genieevoids = role.GenieEvos.Select(e => e.ID).ToArray();
            msg.genieevolvs = role.GenieEvos.Select(e => e.Lv).ToArray();
            msg.runeids = role.Runes.Select(r => r.ID).ToArray();
            msg.runeindexes = role.Runes.Select(r => r.Index).ToArray();
            msg.runelevels = role.Runes.Select(r => r.Level).ToArray();
            msg.runepos = role.Runes.Select(r => r.Pos).ToArray();
            msg.runespace = role.RuneSpace;
            msg.thousandoverlayer = role.ThousandOverLayer;
            msg.scriptnames = role.ScriptData.Select(v => v.Name).ToArray();
            msg.scriptvalues = role.ScriptData.Select(v => v.Value).ToArray();
            msg.elderids = role.OpenElders.ToArray();
            msg.enchantelders = role.ElderEnchants.Select(e => e.Elder).ToArray();
            msg.enchantids = role.ElderEnchants.Select(e => e.ID).ToArray();
            msg.enchantlvs = role.ElderEnchants.Select(e => e.Lv).ToArray();
            msg.quests = role.Quests.ToArray();
            msg.mapid = role.MapID;
            msg.mapline = role.MapLine;
            msg.scenetype = role.SceneType;
            msg.skills = role.Skills.ToArray();
            msg.hotkeys = role.HotKeys.ToArray();
            msg.invitecode = role.InviteCode;
            msg.bindinvitecode = role.BindInviteCode;
            msg.invitetargets = role.InviteTargets.ToArray();
            msg.invitevalues = role.InviteValues.ToArray();
            msg.invitetaken = role.InviteTaken.ToArray();
            msg.familyid = role.FamilyId;
            msg.camp = role.Camp;
            msg.familyjob = role.FamilyJob;
            msg.familyskills = role.FamilySkills.ToArray();
            msg.familyskilllvs = role.FamilySkillLvs.ToArray();
            msg.familyvitality = role.FamilyVitality;
            msg.familystages = role.FamilyStages.ToArray();
            msg.familystagestates = role.FamilyStageStates.ToArray();
            msg.familymembers = role.FamilyMembers.ToArray();
            msg.familyofficials = role.FamilyOfficials.ToArray();
            msg.battleres = role.BattleRes.ToArray();
            msg.battleresstates = role.BattleResStates.ToArray();
            msg.familybattle = role.FamilyBattle.ToArray();
            msg.familywarteams = role.FamilyWarTeams.ToArray();
        }

        static byte[] Bag(int capacity, List<ItemData> items)
        {
            BinarySerializer bag = new BinarySerializer();
            bag.WriteInt(capacity);
            WriteGoods(bag, items);
            return bag.ToArray();
        }

        /// <summary>
        /// The count, then per goods its Pos and Goods.SetBaseInfo's fields: ID, create id, name,
        /// amount, expire time, addon count and each addon's type and value.
        /// </summary>
        static void WriteGoods(BinarySerializer w, List<ItemData> items)
        {
            w.WriteInt(items.Count);
            foreach (ItemData item in items)
            {
                w.WriteInt(item.Pos);
                w.WriteUInt(item.ID);
                w.WriteULong(item.CreateID);
                w.WriteString(item.OrgName);
                w.WriteInt(item.Amount);
                w.WriteUInt(item.ExpireTime);
                w.WriteInt(item.Addons.Count);
                foreach (AddonData addon in item.Addons)
                {
                    w.WriteInt(addon.Type);
                    w.WriteInt(addon.Value);
                }
            }
        }
        #endregion

        #region console
        /// <summary>
        /// Runs one console command; what it prints goes to the log.
        /// </summary>
        public void Command(string line)
        {
            List<string> words = Split(line);
            if (words.Count == 0)
                return;
            switch (words[0].ToLowerInvariant())
            {
                case "help":
                    log("send MESSAGE field=value ...   push a message to the connected clients (login commands 1-99 to the login connections, the others to the game connections); values as the log prints them: lists [a, b] (or a,b,c), structs {field=value, ...}; quote values with spaces");
                    log("msgs [TEXT]                    the message classes (whose name holds TEXT) with their numbers and fields");
                    log("clients                        the connections");
                    log("quit                           stop");
                    break;
                case "send":
                    if (words.Count < 2)
                    {
                        log("send MESSAGE field=value ...");
                        break;
                    }
                    SendCommand(words[1], words.Skip(2));
                    break;
                case "msgs":
                    foreach (KeyValuePair<string, Type> m in Messages.ByName)
                    {
                        if (words.Count > 1 && m.Key.IndexOf(words[1], StringComparison.OrdinalIgnoreCase) < 0)
                            continue;
                        MsgBase head = (MsgBase)Activator.CreateInstance(m.Value);
                        log(m.Key + " " + head.cmd + (head.msgtype != 0 ? "/" + head.msgtype : string.Empty) + ": " + Messages.Fields(m.Value));
                    }
                    break;
                case "clients":
                    lock (state)
                    {
                        if (connections.Count == 0)
                            log("no connections");
                        foreach (Connection c in connections)
                            log(c + " " + c.Net.Remote + (c.Accid != 0 ? " account " + c.Accid : string.Empty) + (c.Kind == "game" ? " server " + c.Zone : string.Empty));
                    }
                    break;
                default:
                    log("unknown command " + words[0] + " (help)");
                    break;
            }
        }

        void SendCommand(string name, IEnumerable<string> assignments)
        {
            MsgBase msg;
            try
            {
                msg = Messages.Build(name, assignments);
            }
            catch (ArgumentException e)
            {
                log(e.Message);
                return;
            }
            string kind = msg.cmd < 100 ? "login" : "game";
            lock (state)
            {
                List<Connection> targets = connections.Where(c => c.Kind == kind && c.Net.IsConnect()).ToList();
                if (targets.Count == 0)
                    log("no " + kind + " connection to send " + msg.GetType().Name + " to");
                foreach (Connection c in targets)
                    Send(c, msg);
            }
        }

        /// <summary>
        /// Words split at spaces; "double quotes" keep spaces in a word (field="a b"), and so do
        /// brackets (data=[{id=1, lv=2}, {id=3, lv=1}]), inside which the quotes stay for the
        /// value's parser.
        /// </summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            System.Text.StringBuilder word = new System.Text.StringBuilder();
            bool quoted = false;
            bool any = false;
            int depth = 0;
            foreach (char ch in line ?? string.Empty)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                    any = true;
                    if (depth > 0)
                        word.Append(ch);
                }
                else if (!quoted && (ch == '[' || ch == '{' || ch == ']' || ch == '}'))
                {
                    depth += ch == '[' || ch == '{' ? 1 : -1;
                    word.Append(ch);
                    any = true;
                }
                else if (char.IsWhiteSpace(ch) && !quoted && depth <= 0)
                {
                    if (any)
                        words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else
                {
                    word.Append(ch);
                    any = true;
                }
            }
            if (any)
                words.Add(word.ToString());
            return words;
        }
        #endregion
    }
}
