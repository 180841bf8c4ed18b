namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A link to add to the chat (NetManager.OnMiSCMsg). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_CHATCLICK of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISCCHATCLICK : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_CHATCLICK;

        /// <summary>
        /// ChatDataType.
        /// </summary>
        [MemberAttribute(0)]
        public byte nLinkType;
        /// <summary>
        /// The link.
        /// </summary>
        [MemberAttribute(1)]
        public string data;

        public MSGS2C_MISCCHATCLICK()
        {
            msgtype = SUBTYPE;
        }
    }
}
