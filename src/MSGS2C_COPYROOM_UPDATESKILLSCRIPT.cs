using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: one of the experience room's skill scripts changed
/// (UIBottom_new.UpdateExpDD). Command 2005.
/// </summary>
public class MSGS2C_COPYROOM_UPDATESKILLSCRIPT : MsgBase
{
    public const ushort CMD = 2005;

    public MSGS2C_COPYROOM_UPDATESKILLSCRIPT()
    {
        cmd = CMD;
    }
}
