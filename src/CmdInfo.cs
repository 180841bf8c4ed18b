using Google.ProtocolBuffers;

/// <summary>
/// A command received from a server: the whole message as it arrived (body, which the handler
/// deserializes as its message class, head included) and the head read from it.
/// </summary>
public class CmdInfo
{
    /// <summary>
    /// Command number, MsgBase.cmd of the message.
    /// </summary>
    public ushort cmd;
    /// <summary>
    /// Subtype, MsgBase.msgtype of the message (0 for a command with one kind of message).
    /// </summary>
    public byte msgtype;
    public byte[] body;

    /// <summary>
    /// Reads the head from body. A body too short for a head leaves cmd and msgtype 0.
    /// </summary>
    public CmdInfo(byte[] body)
    {
        this.body = body;
        MsgBase head = MySerializer.Deserialize<MsgBase>(body);
        if (head != null)
        {
            cmd = head.cmd;
            msgtype = head.msgtype;
        }
    }
}
