using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: grab a family red packet (UIEffect). Command 1014.
/// </summary>
public class MSGC2S_FAMILY_GETREDPACKET : MsgBase
{
    public const ushort CMD = 1014;

    public MSGC2S_FAMILY_GETREDPACKET()
    {
        cmd = CMD;
    }
}
