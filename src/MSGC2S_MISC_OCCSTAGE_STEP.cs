using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: complete the current awakening step (UIAwakeSystem). Command 1028.
/// </summary>
public class MSGC2S_MISC_OCCSTAGE_STEP : MsgBase
{
    public const ushort CMD = 1028;

    public MSGC2S_MISC_OCCSTAGE_STEP()
    {
        cmd = CMD;
    }
}
