using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a suit equipment was rebuilt or converted (MSGC2S_SUIT_RECAST); the
/// suit tab shows it again (UIEquipSuit.ShowMakeEnd). Command 2162.
/// </summary>
public class MSGS2C_SUIT_RECAST : MsgBase
{
    public const ushort CMD = 2162;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// The suit the equipment now belongs to (its EGAP_SUITID addon).
    /// </summary>
    [MemberAttribute(1)]
    public int nSuitID;

    public MSGS2C_SUIT_RECAST()
    {
        cmd = CMD;
    }
}
