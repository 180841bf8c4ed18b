using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a red packet of the player's trade (family) waits to be grabbed
/// (UIManager.ShowHongBaoBtn; the grab is MSGC2S_FAMILY_GETREDPACKET). Command 2117.
/// </summary>
public class MSGS2C_FAMILY_REDPACKET : MsgBase
{
    public const ushort CMD = 2117;

    public MSGS2C_FAMILY_REDPACKET()
    {
        cmd = CMD;
    }
}
