using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: claim the reward for being invited (UIInvitation). Command 1036.
/// </summary>
public class MSGC2S_NRELATION_BEINVITEREWARD : MsgBase
{
    public const ushort CMD = 1036;

    public MSGC2S_NRELATION_BEINVITEREWARD()
    {
        cmd = CMD;
    }
}
