namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Result of a seal exchange (NetManager.OnRedSealExchange). Subtype
    /// MSGS2C_SEALEXCHANGE_TYPE.MSGS2C_SEALEXCHANGE_RESULT of MSGS2C_SEALEXCHANGE.
    /// </summary>
    public class MSGS2C_SEALEXCHANGE_RESULT : MSGS2C_SEALEXCHANGE
    {
        public const byte SUBTYPE = (byte)MSGS2C_SEALEXCHANGE_TYPE.MSGS2C_SEALEXCHANGE_RESULT;

        /// <summary>
        /// 1: done.
        /// </summary>
        [MemberAttribute(0)]
        public int nResult;

        public MSGS2C_SEALEXCHANGE_RESULT()
        {
            msgtype = SUBTYPE;
        }
    }
}
