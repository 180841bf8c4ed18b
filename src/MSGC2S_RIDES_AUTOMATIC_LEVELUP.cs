using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: level the ride up automatically (UIRideSystem). Command 1051.
/// </summary>
public class MSGC2S_RIDES_AUTOMATIC_LEVELUP : MsgBase
{
    public const ushort CMD = 1051;

    public MSGC2S_RIDES_AUTOMATIC_LEVELUP()
    {
        cmd = CMD;
    }
}
