using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reward for being invited was taken (answer to
/// MSGC2S_NRELATION_BEINVITEREWARD; the invitation table's script value). Command 2116.
/// </summary>
public class MSGS2C_NRELATION_BEINVITEREWARD : MsgBase
{
    public const ushort CMD = 2116;

    public MSGS2C_NRELATION_BEINVITEREWARD()
    {
        cmd = CMD;
    }
}
