namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A welfare prayer result (NetManager.OnWelPrayMsg). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_WELPRAY of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_WELPRAY : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_WELPRAY;

        [MemberAttribute(0)]
        public int nType;

        public MSGS2C_MISC_WELPRAY()
        {
            msgtype = SUBTYPE;
        }
    }
}
