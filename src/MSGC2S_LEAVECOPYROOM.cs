using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: leave the copy room (UIReborn, UITopRight_Btn). Command 1019.
/// </summary>
public class MSGC2S_LEAVECOPYROOM : MsgBase
{
    public const ushort CMD = 1019;

    public MSGC2S_LEAVECOPYROOM()
    {
        cmd = CMD;
    }
}
