namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Days left of a player's VIP (NetManager.OnVipTimeUpdate). Subtype
    /// MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATEDUETIME of MSGS2C_VIPMATCH.
    /// </summary>
    public class MSGS2C_VIP_UPDATEDUETIME : MSGS2C_VIPMATCH
    {
        public const byte SUBTYPE = (byte)MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATEDUETIME;

        [MemberAttribute(0)]
        public uint nPlayerID;
        [MemberAttribute(1)]
        public int nDueTime;

        public MSGS2C_VIP_UPDATEDUETIME()
        {
            msgtype = SUBTYPE;
        }
    }
}
