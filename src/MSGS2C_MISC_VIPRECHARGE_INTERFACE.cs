namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A recharge arrived (NetManager.OnRecharegeSuccessServer). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_VIPRECHARGE_INTERFACE of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VIPRECHARGE_INTERFACE : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_VIPRECHARGE_INTERFACE;

        /// <summary>
        /// Gems bought.
        /// </summary>
        [MemberAttribute(0)]
        public int nRechargeGem;
        /// <summary>
        /// Gems got in all, bonus included.
        /// </summary>
        [MemberAttribute(1)]
        public int nSumGem;
        /// <summary>
        /// Bonus coupons.
        /// </summary>
        [MemberAttribute(2)]
        public int nExtraCoupon;

        public MSGS2C_MISC_VIPRECHARGE_INTERFACE()
        {
            msgtype = SUBTYPE;
        }
    }
}
