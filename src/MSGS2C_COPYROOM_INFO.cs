namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Game server to client: copy room entered: its index and when it ends
    /// (NetManager.OnRoomLifeTime), its grade (1 D to 5 S; 0 none) and when that grade ends, its
    /// wave of all waves, and its target: the string id of the target's text and the values that
    /// fill it ("count_args", args split by full-width commas; empty: the text as it is). Command
    /// 2002.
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
        [MemberAttribute(3)]
        public byte stage;
        /// <summary>
        /// End time of the grade, server seconds; 0 for a grade that does not fall.
        /// </summary>
        [MemberAttribute(4)]
        public uint stagetime;
        [MemberAttribute(5)]
        public int batch;
        [MemberAttribute(6)]
        public int batchsum;
        [MemberAttribute(7)]
        public int targetstrid;
        [MemberAttribute(8, 64)]
        public string targetdes;

        public MSGS2C_COPYROOM_INFO()
        {
            cmd = CMD;
        }
    }
}
