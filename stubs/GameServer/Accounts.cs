// Stand-in for the login server's account database: an XML file of accounts (name, password
// hash, last server) and their roles with the values the enter-game message sends. The file's
// path is given on the command line; it is not part of the repository.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace GameServer
{
    [XmlRoot("Accounts")]
    public class Accounts
    {
        public uint NextAccid = 1;
        public uint NextCharID = 10001;
        [XmlElement("Account")]
        public List<Account> List = new List<Account>();

        /// <summary>
        /// The accounts of the file, none when it does not exist yet.
        /// </summary>
        public static Accounts Load(string path)
        {
            if (!File.Exists(path))
                return new Accounts();
            using (FileStream file = File.OpenRead(path))
                return (Accounts)new XmlSerializer(typeof(Accounts)).Deserialize(file);
        }

        public void Save(string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            string temp = path + ".tmp";
            using (FileStream file = File.Create(temp))
                new XmlSerializer(typeof(Accounts)).Serialize(file, this);
            File.Move(temp, path, true);
        }

        public Account Find(string name)
        {
            return List.Find(a => a.Name == name);
        }

        public Account Find(uint accid)
        {
            return List.Find(a => a.Accid == accid);
        }

        public static string Hash(string password)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty)));
        }
    }

    public class Account
    {
        public uint Accid;
        public string Name = string.Empty;
        /// <summary>
        /// SHA-256 of the password, hex.
        /// </summary>
        public string PasswordHash = string.Empty;
        /// <summary>
        /// Server entered last, 0 for none.
        /// </summary>
        public int LastZone;
        [XmlElement("Role")]
        public List<RoleData> Roles = new List<RoleData>();
    }

    /// <summary>
    /// A role's values as the enter-game message sends them (servers.xml's NewRole holds those a
    /// new role starts with).
    /// </summary>
    public class RoleData
    {
        public int Zone;
        public uint CharID;
        public string Name = string.Empty;
        public byte Level;
        public byte Occupation;
        public byte Gender;
        public ulong Hp;
        public ulong MaxHp;
        public uint Mp;
        public uint MaxMp;
        public ulong Exp;
        /// <summary>
        /// Seconds since 1970-01-01.
        /// </summary>
        public uint CreateTime;
        /// <summary>
        /// Amount of each currency it holds, by its EMoneyList type.
        /// </summary>
        [XmlArrayItem("Amount")]
        public List<MoneyData> Money = new List<MoneyData>();
        public int BagSize;
        public int EquipBagSize;
        public int QuestBagSize;
        public int StorageSize;
        /// <summary>
        /// Daily vitality points, and the day's goals told so far (a goal's script index, times
        /// done, and state: 1 done).
        /// </summary>
        public int Vitality;
        [XmlArrayItem("Goal")]
        public List<VitalityGoalData> VitalityGoals = new List<VitalityGoalData>();
        [XmlArrayItem("Item")]
        public List<ItemData> Bag = new List<ItemData>();
        [XmlArrayItem("Item")]
        public List<ItemData> EquipBag = new List<ItemData>();
        [XmlArrayItem("Item")]
        public List<ItemData> QuestBag = new List<ItemData>();
        [XmlArrayItem("Item")]
        public List<ItemData> Storage = new List<ItemData>();
        /// <summary>
        /// Worn equipment; an item's Pos is its EQUIP_POS.
        /// </summary>
        [XmlArrayItem("Item")]
        public List<ItemData> Equipment = new List<ItemData>();
        /// <summary>
        /// 1 when the role's name must change before it enters the game (the client's rename
        /// window; SelectChangeName renames it and enters).
        /// </summary>
        public byte ChangeName;
        /// <summary>
        /// The character's state (EnterGameCmd): fight properties, the fashions owned and the one
        /// worn, the titles had and the one worn, the medals, and the mount's level, experience
        /// and look.
        /// </summary>
        [XmlArrayItem("Property")]
        public List<MyFightProperty> FightProperties = new List<MyFightProperty>();
        [XmlArrayItem("Fashion")]
        public List<MyFashionInfo> Fashions = new List<MyFashionInfo>();
        public uint DefaultFashion;
        [XmlArrayItem("Title")]
        public List<MyTitleInfo> Titles = new List<MyTitleInfo>();
        public uint TitleID;
        [XmlArrayItem("Medal")]
        public List<MyMedalInfo> Medals = new List<MyMedalInfo>();
        public uint RideLevel;
        public uint RideExp;
        public uint RideRank;
        /// <summary>
        /// The genie: its level, the exp gained in it, the evolution form it shows, the evolution
        /// exp, and the unlocked forms' levels.
        /// </summary>
        public uint GenieLevel;
        public uint GenieUpExp;
        public uint GenieUseEvoID;
        public uint GenieEvoExp;
        [XmlArrayItem("Evo")]
        public List<GenieEvoData> GenieEvos = new List<GenieEvoData>();
        /// <summary>
        /// The runes (a rune's Pos is its slot, 1 to 8; 0: in the bag), the runes the bag holds at
        /// most, and the thousand-tower floor passed, which opens the slots.
        /// </summary>
        [XmlArrayItem("Rune")]
        public List<RuneData> Runes = new List<RuneData>();
        public int RuneSpace;
        public int ThousandOverLayer;
        /// <summary>
        /// The script values (daily counts and the like) by name.
        /// </summary>
        [XmlArrayItem("Value")]
        public List<ScriptValue> ScriptData = new List<ScriptValue>();
        /// <summary>
        /// The elders opened, and their skill enchants' levels.
        /// </summary>
        [XmlArrayItem("Elder")]
        public List<int> OpenElders = new List<int>();
        [XmlArrayItem("Enchant")]
        public List<ElderEnchantData> ElderEnchants = new List<ElderEnchantData>();
        /// <summary>
        /// The role's quests (QuestData: state 1 handed in, 3 doing, 4 to hand in, 5 failed).
        /// </summary>
        [XmlArrayItem("Quest")]
        public List<QuestData> Quests = new List<QuestData>();
        /// <summary>
        /// The map the role is on, its line and the kind of its scene (ServerSceneType).
        /// </summary>
        public uint MapID;
        public int MapLine;
        public int SceneType;
        /// <summary>
        /// The skills the role has learned, and its key values from key 0 (0 to 6: the skill bar).
        /// </summary>
        public List<uint> Skills = new List<uint>();
        public List<uint> HotKeys = new List<uint>();
        /// <summary>
        /// The role's trade (guild), as EnterGameCmd's family fields send it: id (0: none), job,
        /// skill levels, activity, members and war.
        /// </summary>
        /// <summary>
        /// The role's invite code, the inviter's code bound (0: none), and its invitation targets
        /// (type &lt;&lt; 16 | idx), their progress and whether their reward was taken (1).
        /// </summary>
        public uint InviteCode;
        public uint BindInviteCode;
        public List<int> InviteTargets = new List<int>();
        public List<int> InviteValues = new List<int>();
        public List<int> InviteTaken = new List<int>();
        public uint FamilyId;
        /// <summary>
        /// The role's camp (CampMode), 0 for none.
        /// </summary>
        public byte Camp;
        public int FamilyJob;
        public List<int> FamilySkills = new List<int>();
        public List<int> FamilySkillLvs = new List<int>();
        public int FamilyVitality;
        public List<int> FamilyStages = new List<int>();
        public List<int> FamilyStageStates = new List<int>();
        [XmlArrayItem("Member")]
        public List<TradeMemberInfo> FamilyMembers = new List<TradeMemberInfo>();
        [XmlArrayItem("Officer")]
        public List<TradeWarOffcialInfo> FamilyOfficials = new List<TradeWarOffcialInfo>();
        public List<int> BattleRes = new List<int>();
        public List<int> BattleResStates = new List<int>();
        [XmlArrayItem("Fighter")]
        public List<TradeBattleMInfo> FamilyBattle = new List<TradeBattleMInfo>();
        [XmlArrayItem("Team")]
        public List<TradeWarTeamInfo> FamilyWarTeams = new List<TradeWarTeamInfo>();

        /// <summary>
        /// A deep copy, through the XML form, so a field added to the role is copied too.
        /// </summary>
        public RoleData Copy()
        {
            XmlSerializer xml = new XmlSerializer(typeof(RoleData));
            StringWriter text = new StringWriter();
            xml.Serialize(text, this);
            return (RoleData)xml.Deserialize(new StringReader(text.ToString()));
        }
    }

    /// <summary>
    /// A role's amount of one currency: &lt;Amount Type="EML_GOLD"&gt;5000&lt;/Amount&gt;.
    /// </summary>
    public class MoneyData
    {
        [XmlAttribute]
        public EMoneyList Type;
        [XmlText]
        public uint Value;
    }

    /// <summary>
    /// One goods of a role: its slot and the values Goods.SetBaseInfo reads.
    /// </summary>
    public class ItemData
    {
        /// <summary>
        /// Bag or storage slot; for worn equipment its EQUIP_POS.
        /// </summary>
        [XmlAttribute]
        public int Pos;
        [XmlAttribute]
        public uint ID;
        [XmlAttribute]
        public ulong CreateID;
        /// <summary>
        /// The goods' name in the goods table.
        /// </summary>
        [XmlAttribute]
        public string OrgName = string.Empty;
        [XmlAttribute]
        public int Amount = 1;
        /// <summary>
        /// When a time-limited goods ends, server seconds; 0 for never.
        /// </summary>
        [XmlAttribute]
        public uint ExpireTime;
        [XmlElement("Addon")]
        public List<AddonData> Addons = new List<AddonData>();
    }

    /// <summary>
    /// An unlocked genie evolution form and its level.
    /// </summary>
    public class GenieEvoData
    {
        [XmlAttribute]
        public uint ID;
        [XmlAttribute]
        public uint Lv;
    }

    /// <summary>
    /// A daily vitality goal of a role: &lt;Goal ID="1001" Done="2" State="0" /&gt;.
    /// </summary>
    public class VitalityGoalData
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int Done;
        [XmlAttribute]
        public int State;
    }

    /// <summary>
    /// A rune of a role: its id, table index, level and slot (0: in the bag).
    /// </summary>
    public class RuneData
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int Index;
        [XmlAttribute]
        public int Level;
        [XmlAttribute]
        public int Pos;
    }

    /// <summary>
    /// The level of an elder's skill enchant.
    /// </summary>
    public class ElderEnchantData
    {
        [XmlAttribute]
        public int Elder;
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int Lv;
    }

    /// <summary>
    /// A script value of a role.
    /// </summary>
    public class ScriptValue
    {
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public int Value;
    }

    /// <summary>
    /// An addon of a goods: EGOODS_ADDON_PRO and its value.
    /// </summary>
    public class AddonData
    {
        [XmlAttribute]
        public int Type;
        [XmlAttribute]
        public int Value;
    }
}
