namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The level fund was bought (NetManager.OnBuyLevelFund). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_INVESTLVFUND of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_INVESTLVFUND : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_INVESTLVFUND;

        [MemberAttribute(0)]
        public int nGemCost;

        public MSGS2C_MISC_INVESTLVFUND()
        {
            msgtype = SUBTYPE;
        }
    }
}
