using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: wear a fashion (Item_RoleFashion). Command 1035.
/// </summary>
public class MSGC2S_NFASHION_WEAR : MsgBase
{
    public const ushort CMD = 1035;

    [MemberAttribute(0)]
    public uint index;

    public MSGC2S_NFASHION_WEAR()
    {
        cmd = CMD;
    }
}
