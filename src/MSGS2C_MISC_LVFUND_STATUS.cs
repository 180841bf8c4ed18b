namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Level fund status (DataManager.serverGrandInfo). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_LVFUND_STATUS of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_LVFUND_STATUS : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_LVFUND_STATUS;

        public MSGS2C_MISC_LVFUND_STATUS()
        {
            msgtype = SUBTYPE;
        }

        /// <summary>
        /// Readies the status before DataManager keeps it. The status carries no fields the client
        /// reads yet, so there is nothing to put in order.
        /// </summary>
        public void DisposeMe()
        {
        }
    }
}
