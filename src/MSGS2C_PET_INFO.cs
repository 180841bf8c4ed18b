using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: one pet of the player, when the player gets it and whenever it
/// changes (NetManager.OnPetInfo): its values, its skills, talents and equipment as parallel
/// lists, and whether it is the pet the player has out. Command 2030.
/// </summary>
public class MSGS2C_PET_INFO : MsgBase
{
    public const ushort CMD = 2030;

    /// <summary>
    /// The pet's own id.
    /// </summary>
    [MemberAttribute(0)]
    public uint id;
    /// <summary>
    /// The pet table index of its kind.
    /// </summary>
    [MemberAttribute(1)]
    public uint index;
    [MemberAttribute(2)]
    public int level;
    [MemberAttribute(3)]
    public int quality;
    [MemberAttribute(4)]
    public int star;
    /// <summary>
    /// Experience in the current level, and the experience the level takes.
    /// </summary>
    [MemberAttribute(5)]
    public uint exp;
    [MemberAttribute(6)]
    public uint maxexp;
    [MemberAttribute(7)]
    public uint talentpoint;
    /// <summary>
    /// Skill ids and their levels.
    /// </summary>
    [MemberAttribute(8)]
    public uint[] skills = new uint[0];
    [MemberAttribute(9)]
    public uint[] skilllvs = new uint[0];
    /// <summary>
    /// Talent ids learned and their levels.
    /// </summary>
    [MemberAttribute(10)]
    public uint[] talents = new uint[0];
    [MemberAttribute(11)]
    public uint[] talentlvs = new uint[0];
    /// <summary>
    /// The equipment worn: ids, goods indexes, slots (PETEQUIP_POS) and strengthen levels.
    /// </summary>
    [MemberAttribute(12)]
    public uint[] equipids = new uint[0];
    [MemberAttribute(13)]
    public uint[] equipindexes = new uint[0];
    [MemberAttribute(14)]
    public uint[] equipposes = new uint[0];
    [MemberAttribute(15)]
    public uint[] equiplevels = new uint[0];
    /// <summary>
    /// 1 when this is the pet the player has out.
    /// </summary>
    [MemberAttribute(16)]
    public byte fight;

    public MSGS2C_PET_INFO()
    {
        cmd = CMD;
    }
}
