using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: take a fashion off (Item_RoleFashion). Command 1034.
/// </summary>
public class MSGC2S_NFASHION_UNDRESS : MsgBase
{
    public const ushort CMD = 1034;

    [MemberAttribute(0)]
    public uint index;

    public MSGC2S_NFASHION_UNDRESS()
    {
        cmd = CMD;
    }
}
