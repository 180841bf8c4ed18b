namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Recheck a red point (NetManager.OnRedbyMisc). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_CLIENT_REDPOINT of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_CLIENT_REDPOINT : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_CLIENT_REDPOINT;

        /// <summary>
        /// 1: recharge, 2: buffs.
        /// </summary>
        [MemberAttribute(0)]
        public int nID;

        public MSGS2C_MISC_CLIENT_REDPOINT()
        {
            msgtype = SUBTYPE;
        }
    }
}
