using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: whether friend requests now need the player's approval
/// (DataManager.FriendNeedCensor), the answer to MSGC2S_NRELATION_FRIEND_APPLYALLOWED; 1 for yes.
/// Command 3037.
/// </summary>
public class MSGS2C_NRELATION_FRIEND_APPLYALLOWED : MsgBase
{
    public const ushort CMD = 3037;

    [MemberAttribute(0)]
    public byte bNeedCensor;

    public MSGS2C_NRELATION_FRIEND_APPLYALLOWED()
    {
        cmd = CMD;
    }
}
