using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: a chat message; the voice layer keeps one to fill (VoiceBaseSDK). Command
/// 1030.
/// </summary>
public class MSGC2S_NEWCHAT : MsgBase
{
    public const ushort CMD = 1030;

    public MSGC2S_NEWCHAT()
    {
        cmd = CMD;
    }
}
