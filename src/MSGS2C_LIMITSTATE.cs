namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Game server to client: one of the main player's state limits changed
    /// (NetManager.OnLimitState, LimitState). Command 2121.
    /// </summary>
    public class MSGS2C_LIMITSTATE : MsgBase
    {
        public const ushort CMD = 2121;

        /// <summary>
        /// ESHAPE_STATE_LIMIT.
        /// </summary>
        [MemberAttribute(0)]
        public byte nFlag;
        /// <summary>
        /// Nonzero while the limit holds.
        /// </summary>
        [MemberAttribute(1)]
        public byte nValue;

        public MSGS2C_LIMITSTATE()
        {
            cmd = CMD;
        }
    }
}
