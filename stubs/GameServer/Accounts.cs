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
        /// Amount of each currency, by its EMoneyList value.
        /// </summary>
        public List<uint> Money = new List<uint>();
        public int BagSize;
        public int EquipBagSize;
        public int QuestBagSize;
        public int StorageSize;
        /// <summary>
        /// Daily vitality points.
        /// </summary>
        public int Vitality;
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

        public RoleData Copy()
        {
            RoleData copy = (RoleData)MemberwiseClone();
            copy.Money = new List<uint>(Money);
            copy.Bag = Bag.ConvertAll(i => i.Copy());
            copy.EquipBag = EquipBag.ConvertAll(i => i.Copy());
            copy.QuestBag = QuestBag.ConvertAll(i => i.Copy());
            copy.Storage = Storage.ConvertAll(i => i.Copy());
            copy.Equipment = Equipment.ConvertAll(i => i.Copy());
            return copy;
        }
    }

    /// <summary>
    /// One goods of a role: its slot and the values Goods.SetBaseInfo reads.
    /// </summary>
    public class ItemData
    {
        /// <summary>
        /// Bag or storage slot; for worn equipment its EQUIP_POS.
        /// </summary>
        public int Pos;
        public uint ID;
        public ulong CreateID;
        /// <summary>
        /// The goods' name in the goods table.
        /// </summary>
        public string OrgName = string.Empty;
        public int Amount = 1;
        /// <summary>
        /// When a time-limited goods ends, server seconds; 0 for never.
        /// </summary>
        public uint ExpireTime;
        [XmlElement("Addon")]
        public List<AddonData> Addons = new List<AddonData>();

        public ItemData Copy()
        {
            ItemData copy = (ItemData)MemberwiseClone();
            copy.Addons = Addons.ConvertAll(a => new AddonData { Type = a.Type, Value = a.Value });
            return copy;
        }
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
