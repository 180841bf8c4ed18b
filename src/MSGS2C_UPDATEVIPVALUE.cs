namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A player's VIP value changed (NetManager.OnVipExpUpdate). Subtype
    /// MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATE of MSGS2C_VIPMATCH.
    /// </summary>
    public class MSGS2C_UPDATEVIPVALUE : MSGS2C_VIPMATCH
    {
        public const byte SUBTYPE = (byte)MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATE;

        [MemberAttribute(0)]
        public uint nPlayerID;
        [MemberAttribute(1)]
        public int nValue;

        public MSGS2C_UPDATEVIPVALUE()
        {
            msgtype = SUBTYPE;
        }
    }
}
