using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the experience room's skill scripts (UIBottom_new.SetExpDD). Command
/// 2004.
/// </summary>
public class MSGS2C_COPYROOM_SKILLSCRIPTLIST : MsgBase
{
    public const ushort CMD = 2004;

    public MSGS2C_COPYROOM_SKILLSCRIPTLIST()
    {
        cmd = CMD;
    }
}
