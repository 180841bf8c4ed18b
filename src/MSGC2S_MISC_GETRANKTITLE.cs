using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the rank titles (UIRank). Command 1024.
/// </summary>
public class MSGC2S_MISC_GETRANKTITLE : MsgBase
{
    public const ushort CMD = 1024;

    public MSGC2S_MISC_GETRANKTITLE()
    {
        cmd = CMD;
    }
}
