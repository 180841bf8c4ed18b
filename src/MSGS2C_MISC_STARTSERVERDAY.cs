namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Day of the server since it opened (NetManager.OnMiSCMsg). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_STARTSERVERDAY of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_STARTSERVERDAY : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_STARTSERVERDAY;

        [MemberAttribute(0)]
        public int nStartServerDay;
        /// <summary>
        /// Last day of the cumulative recharge, 0 when there is none.
        /// </summary>
        [MemberAttribute(1)]
        public uint nCumuRechargeEndDay;

        public MSGS2C_MISC_STARTSERVERDAY()
        {
            msgtype = SUBTYPE;
        }
    }
}
