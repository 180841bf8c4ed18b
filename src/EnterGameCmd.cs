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
    /// The player's trade (guild): its id (0: none) and the player's job in it; the trade skills'
    /// levels (familyskilllvs[i] of skill familyskills[i]); the trade's activity points today and
    /// the state of its reward stages (familystagestates[i] of stage familystages[i]); its members,
    /// its war officers, the war's strongholds (battleresstates[i] of stronghold battleres[i]),
    /// fighters and teams (TradeManager).
    /// </summary>
    [MemberAttribute(40)]
    public uint familyid;
    [MemberAttribute(41)]
    public int familyjob;
    [MemberAttribute(42)]
    public int[] familyskills;
    [MemberAttribute(43)]
    public int[] familyskilllvs;
    [MemberAttribute(44)]
    public int familyvitality;
    [MemberAttribute(45)]
    public int[] familystages;
    [MemberAttribute(46)]
    public int[] familystagestates;
    [MemberAttribute(47)]
    public TradeMemberInfo[] familymembers;
    [MemberAttribute(48)]
    public TradeWarOffcialInfo[] familyofficials;
    [MemberAttribute(49)]
    public int[] battleres;
    [MemberAttribute(50)]
    public int[] battleresstates;
    [MemberAttribute(51)]
    public TradeBattleMInfo[] familybattle;
    [MemberAttribute(52)]
    public TradeWarTeamInfo[] familywarteams;
    /// <summary>
    /// The player's camp (CampMode; Player.m_btCamp), 0 for none.
    /// </summary>
    [MemberAttribute(53)]
    public byte camp;
    /// <summary>
    /// The player's invite code and the code of the inviter bound (0: none); each invitation
    /// target (type &lt;&lt; 16 | idx) with its progress and 1 when its reward was taken
    /// (DataManager.SetInvitation).
    /// </summary>
    [MemberAttribute(54)]
    public uint invitecode;
    [MemberAttribute(55)]
    public uint bindinvitecode;
    [MemberAttribute(56)]
    public int[] invitetargets;
    [MemberAttribute(57)]
    public int[] invitevalues;
    [MemberAttribute(58)]
    public int[] invitetaken;

    public EnterGameCmd()
    {
        cmd = CMD;
    }
}
