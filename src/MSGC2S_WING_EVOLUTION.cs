using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: refine the worn wing (UIWingRefine). Command 1066.
/// </summary>
public class MSGC2S_WING_EVOLUTION : MsgBase
{
    public const ushort CMD = 1066;

    /// <summary>
    /// Goods id of the wing.
    /// </summary>
    [MemberAttribute(0)]
    public uint nWingID;

    public MSGC2S_WING_EVOLUTION()
    {
        cmd = CMD;
    }
}
