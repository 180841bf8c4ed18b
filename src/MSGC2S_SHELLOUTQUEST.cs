using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: hand in a quest (UILeft_new). Command 1058.
/// </summary>
public class MSGC2S_SHELLOUTQUEST : MsgBase
{
    public const ushort CMD = 1058;

    [MemberAttribute(0)]
    public uint groupID;
    [MemberAttribute(1)]
    public uint questID;
    [MemberAttribute(2)]
    public int npcID;
    /// <summary>
    /// Chosen reward, 0 for none.
    /// </summary>
    [MemberAttribute(3)]
    public int goodsSelect;

    public MSGC2S_SHELLOUTQUEST()
    {
        cmd = CMD;
    }
}
