namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The new server gifts (NetManager.NewAreaGiftInfo). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWAREAGIFT_INFO of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_NEWAREAGIFT_INFO : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWAREAGIFT_INFO;

        /// <summary>
        /// Gifts in newAreaInfo.
        /// </summary>
        [MemberAttribute(0)]
        public int num;
        [MemberAttribute(1)]
        public stNewAreaGift[] newAreaInfo;

        public MSGS2C_MISC_NEWAREAGIFT_INFO()
        {
            msgtype = SUBTYPE;
        }
    }
}
