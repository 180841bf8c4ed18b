using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the answer to an enchant (MSGC2S_ENCHANT_OPT), shown by the enchant
/// tab (UIEnchant.EnchantResult). Command 2104.
/// </summary>
public class MSGS2C_ENCHANT_OPT : MsgBase
{
    public const ushort CMD = 2104;

    /// <summary>
    /// 1: the enchant took; else it failed.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;

    public MSGS2C_ENCHANT_OPT()
    {
        cmd = CMD;
    }
}
