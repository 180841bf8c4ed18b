using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the lottery records (UILottery). Command 1026.
/// </summary>
public class MSGC2S_MISC_LOTTERY_RECORD : MsgBase
{
    public const ushort CMD = 1026;

    public MSGC2S_MISC_LOTTERY_RECORD()
    {
        cmd = CMD;
    }
}
