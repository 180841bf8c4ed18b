using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: enchant an equipment with a scheme (UIEnchant). Command 1012.
/// </summary>
public class MSGC2S_ENCHANT_OPT : MsgBase
{
    public const ushort CMD = 1012;

    /// <summary>
    /// Goods id of the scheme.
    /// </summary>
    [MemberAttribute(0)]
    public uint nSchemeID;
    [MemberAttribute(1)]
    public uint nEquipID;
    /// <summary>
    /// 1: senior enchant.
    /// </summary>
    [MemberAttribute(2)]
    public byte nIsSenior;

    public MSGC2S_ENCHANT_OPT()
    {
        cmd = CMD;
    }
}
