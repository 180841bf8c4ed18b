namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The head every message starts with: its command number and, for a command that carries
    /// several kinds of message, the subtype (0 for a command with one kind). Each message class
    /// holds its numbers as constants, CMD (and SUBTYPE for a subtype class), and sets them in its
    /// constructor, so a new message serializes with the right head.
    /// Numbers: 1-99 login server commands, 101-199 game server commands named ...Cmd or
    /// otherwise without the MSG prefix, 1001-1999 client to server (MSGC2S_), 2001-2999 server
    /// to client (MSGS2C_); subtypes are the values of the command's ..._TYPE enum, from 1.
    /// </summary>
    public class MsgBase
    {
        [MemberAttribute(0)]
        public ushort cmd;
        [MemberAttribute(1)]
        public byte msgtype;
    }
}

namespace ProtoMsg { }
