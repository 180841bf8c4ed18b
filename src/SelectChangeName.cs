using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: rename a role (UIReName, sent without CRC). Command 102.
/// </summary>
public class SelectChangeName : MsgBase
{
    public const ushort CMD = 102;

    /// <summary>
    /// Role id.
    /// </summary>
    [MemberAttribute(0)]
    public uint id;
    [MemberAttribute(1, 32)]
    public string name;

    public SelectChangeName()
    {
        cmd = CMD;
    }
}
