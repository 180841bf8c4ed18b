using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: awaken to the next stage (UIAwakeSystem). Command 1029.
/// </summary>
public class MSGC2S_MISC_OCCSTAGE_UP : MsgBase
{
    public const ushort CMD = 1029;

    public MSGC2S_MISC_OCCSTAGE_UP()
    {
        cmd = CMD;
    }
}
