using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: level the ride up once (UIRideSystem). Command 1053.
/// </summary>
public class MSGC2S_RIDES_LEVELUP : MsgBase
{
    public const ushort CMD = 1053;

    public MSGC2S_RIDES_LEVELUP()
    {
        cmd = CMD;
    }
}
