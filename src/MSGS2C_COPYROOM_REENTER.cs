namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Game server to client: offer to re-enter a copy room (NetManager.OnRoomReEnter). Command
    /// 2003.
    /// </summary>
    public class MSGS2C_COPYROOM_REENTER : MsgBase
    {
        public const ushort CMD = 2003;

        /// <summary>
        /// Re-entries left.
        /// </summary>
        [MemberAttribute(0)]
        public int remaincount;

        public MSGS2C_COPYROOM_REENTER()
        {
            cmd = CMD;
        }
    }
}
