namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Game server to client: copy room entered: its index and when it ends
    /// (NetManager.OnRoomLifeTime). Command 2002.
    /// </summary>
    public class MSGS2C_COPYROOM_INFO : MsgBase
    {
        public const ushort CMD = 2002;

        [MemberAttribute(0)]
        public int roomindex;
        /// <summary>
        /// 1: first entry.
        /// </summary>
        [MemberAttribute(1)]
        public byte isfirst;
        /// <summary>
        /// End time, server seconds.
        /// </summary>
        [MemberAttribute(2)]
        public uint endtime;

        public MSGS2C_COPYROOM_INFO()
        {
            cmd = CMD;
        }
    }
}
