namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The experience the main player earned offline and has not taken (NetManager.OnOfflineExperience;
    /// UIOfflineExp.MsgForOfflineExp). Subtype MSGS2C_MISC_TYPE.MSGS2C_MISC_EXP_OFFLINE of
    /// MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_EXP_OFFLINE : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_EXP_OFFLINE;

        /// <summary>
        /// The experience; 0 for none.
        /// </summary>
        [MemberAttribute(0)]
        public ulong exp;

        public MSGS2C_MISC_EXP_OFFLINE()
        {
            msgtype = SUBTYPE;
        }
    }
}
