using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: a player's suggestion text (UISysSetting, sent without CRC). Command 103.
/// </summary>
public class EventLogSuggest : MsgBase
{
    public const ushort CMD = 103;

    /// <summary>
    /// Main player id.
    /// </summary>
    [MemberAttribute(0)]
    public uint uid;
    [MemberAttribute(1)]
    public string strNotice;

    public EventLogSuggest()
    {
        cmd = CMD;
    }
}
