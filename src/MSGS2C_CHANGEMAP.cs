using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player is now on that map, its line (0: the map has one) and
/// that kind of server scene (ServerSceneType): SceneManager.EnterMap. Command 2202.
/// </summary>
public class MSGS2C_CHANGEMAP : MsgBase
{
    public const ushort CMD = 2202;

    [MemberAttribute(0)]
    public uint mapid;
    [MemberAttribute(1)]
    public int mapline;
    [MemberAttribute(2)]
    public int scenetype;

    public MSGS2C_CHANGEMAP()
    {
        cmd = CMD;
    }
}
