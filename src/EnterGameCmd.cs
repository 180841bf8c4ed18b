using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the chosen role enters the game (answer to SelectUserCmd): the main
/// player's own values and its data blobs, each in the layout the method named at it reads.
/// Command 107.
/// </summary>
public class EnterGameCmd : MsgBase
{
    public const ushort CMD = 107;

    /// <summary>
    /// ELoginResult; the rest is empty when it is not Success.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;
    /// <summary>
    /// Role id.
    /// </summary>
    [MemberAttribute(1)]
    public uint id;
    [MemberAttribute(2, 32)]
    public string name;
    [MemberAttribute(3)]
    public byte level;
    [MemberAttribute(4)]
    public byte occupation;
    [MemberAttribute(5)]
    public byte gender;
    /// <summary>
    /// When the role was made, server seconds.
    /// </summary>
    [MemberAttribute(6)]
    public uint createtime;
    /// <summary>
    /// The server's clock, milliseconds since 1970-01-01 (Global.ServerTime).
    /// </summary>
    [MemberAttribute(7)]
    public ulong servertime;
    /// <summary>
    /// Amount of each currency, indexed by its EMoneyList value.
    /// </summary>
    [MemberAttribute(8)]
    public uint[] money;
    /// <summary>
    /// Normal bag: Player.DeserializePackeg(packet, PackageTYPE.P_Normal).
    /// </summary>
    [MemberAttribute(9)]
    public byte[] packet;
    /// <summary>
    /// Equipment bag: Player.DeserializePackeg(equippacket, PackageTYPE.P_Equip).
    /// </summary>
    [MemberAttribute(10)]
    public byte[] equippacket;
    /// <summary>
    /// Quest bag: Player.DeserializePackeg(questpacket, PackageTYPE.P_Quest).
    /// </summary>
    [MemberAttribute(11)]
    public byte[] questpacket;
    /// <summary>
    /// Worn equipment: Player.DeserializeEquipment.
    /// </summary>
    [MemberAttribute(12)]
    public byte[] equipment;
    /// <summary>
    /// Storage: DataManager.DeserializeStorage.
    /// </summary>
    [MemberAttribute(13)]
    public byte[] storage;
    /// <summary>
    /// Daily vitality: DataManager.SetVitalityData.
    /// </summary>
    [MemberAttribute(14)]
    public byte[] vitality;
    [MemberAttribute(15)]
    public ulong hp;
    [MemberAttribute(16)]
    public ulong maxhp;
    [MemberAttribute(17)]
    public uint mp;
    [MemberAttribute(18)]
    public uint maxmp;
    [MemberAttribute(19)]
    public ulong exp;
    /// <summary>
    /// The character's state: its fight properties, the fashions it owns and the one it wears
    /// (0: none), the titles it has and the one it wears (0: none), its medals, and its mount's
    /// level, experience and the look (rank) it uses.
    /// </summary>
    [MemberAttribute(20)]
    public MyFightProperty[] fightprops;
    [MemberAttribute(21)]
    public MyFashionInfo[] fashions;
    [MemberAttribute(22)]
    public uint defaultfashion;
    [MemberAttribute(23)]
    public MyTitleInfo[] titles;
    [MemberAttribute(24)]
    public uint titleid;
    [MemberAttribute(25)]
    public MyMedalInfo[] medals;
    [MemberAttribute(26)]
    public uint ridelevel;
    [MemberAttribute(27)]
    public uint rideexp;
    [MemberAttribute(28)]
    public uint riderank;
    /// <summary>
    /// The genie: its level, the exp gained in it, the evolution form it shows, the evolution
    /// exp, and the unlocked forms with their levels (Player.SetGenie).
    /// </summary>
    [MemberAttribute(40)]
    public uint genielevel;
    [MemberAttribute(41)]
    public uint genieupexp;
    [MemberAttribute(42)]
    public uint genieuseevoid;
    [MemberAttribute(43)]
    public uint genieevoexp;
    [MemberAttribute(44)]
    public uint[] genieevoids;
    [MemberAttribute(45)]
    public uint[] genieevolvs;
    /// <summary>
    /// The runes: ids, table indexes, levels and the slot each is in (0: none), the runes the bag
    /// holds at most, and the thousand-tower floor passed (Player.SetRunes).
    /// </summary>
    [MemberAttribute(46)]
    public int[] runeids;
    [MemberAttribute(47)]
    public int[] runeindexes;
    [MemberAttribute(48)]
    public int[] runelevels;
    [MemberAttribute(49)]
    public int[] runepos;
    [MemberAttribute(50)]
    public int runespace;
    [MemberAttribute(51)]
    public int thousandoverlayer;
    /// <summary>
    /// The script values (Player.scriptData): names and values.
    /// </summary>
    [MemberAttribute(52)]
    public string[] scriptnames;
    [MemberAttribute(53)]
    public int[] scriptvalues;
    /// <summary>
    /// The elders opened, and their skill enchants' levels: elder, enchant and level
    /// (Player.SetElders).
    /// </summary>
    [MemberAttribute(54)]
    public int[] elderids;
    [MemberAttribute(55)]
    public int[] enchantelders;
    [MemberAttribute(56)]
    public int[] enchantids;
    [MemberAttribute(57)]
    public int[] enchantlvs;
    /// <summary>
    /// The main player's quests, those handed in included: QuestManager.SetQuests.
    /// </summary>
    [MemberAttribute(30)]
    public QuestData[] quests;
    /// <summary>
    /// The map the main player is on, its line (0: the map has one) and the kind of its server
    /// scene (ServerSceneType): SceneManager.EnterMap.
    /// </summary>
    [MemberAttribute(31)]
    public uint mapid;
    [MemberAttribute(32)]
    public int mapline;
    [MemberAttribute(33)]
    public int scenetype;
    /// <summary>
    /// The skills the main player has learned (DataManager.SetPlayerSkills), and its key values
    /// from key 0 (Player.HotKey: 0 to 6 the skill bar's skills, SETKEY_TYPE).
    /// </summary>
    [MemberAttribute(34)]
    public uint[] skills;
    [MemberAttribute(35)]
    public uint[] hotkeys;
    /// <summary>
    /// The player's trade (guild): its id (0: none) and the player's job in it; the trade skills'
    /// levels (familyskilllvs[i] of skill familyskills[i]); the trade's activity points today and
    /// the state of its reward stages (familystagestates[i] of stage familystages[i]); its members,
    /// its war officers, the war's strongholds (battleresstates[i] of stronghold battleres[i]),
    /// fighters and teams (TradeManager).
    /// </summary>
    [MemberAttribute(60)]
    public uint familyid;
    [MemberAttribute(61)]
    public int familyjob;
    [MemberAttribute(62)]
    public int[] familyskills;
    [MemberAttribute(63)]
    public int[] familyskilllvs;
    [MemberAttribute(64)]
    public int familyvitality;
    [MemberAttribute(65)]
    public int[] familystages;
    [MemberAttribute(66)]
    public int[] familystagestates;
    [MemberAttribute(67)]
    public TradeMemberInfo[] familymembers;
    [MemberAttribute(68)]
    public TradeWarOffcialInfo[] familyofficials;
    [MemberAttribute(69)]
    public int[] battleres;
    [MemberAttribute(70)]
    public int[] battleresstates;
    [MemberAttribute(71)]
    public TradeBattleMInfo[] familybattle;
    [MemberAttribute(72)]
    public TradeWarTeamInfo[] familywarteams;
    /// <summary>
    /// The player's camp (CampMode; Player.m_btCamp), 0 for none.
    /// </summary>
    [MemberAttribute(73)]
    public byte camp;
    /// <summary>
    /// The player's invite code and the code of the inviter bound (0: none); each invitation
    /// target (type &lt;&lt; 16 | idx) with its progress and 1 when its reward was taken
    /// (DataManager.SetInvitation).
    /// </summary>
    [MemberAttribute(74)]
    public uint invitecode;
    [MemberAttribute(75)]
    public uint bindinvitecode;
    [MemberAttribute(76)]
    public int[] invitetargets;
    [MemberAttribute(77)]
    public int[] invitevalues;
    [MemberAttribute(78)]
    public int[] invitetaken;

    public EnterGameCmd()
    {
        cmd = CMD;
    }
}
