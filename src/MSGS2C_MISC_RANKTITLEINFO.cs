namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The rank titles (DataManager.rankTitleList). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_RANKTITLEINFO of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_RANKTITLEINFO : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_RANKTITLEINFO;

        /// <summary>
        /// Titles in data.
        /// </summary>
        [MemberAttribute(0)]
        public int num;
        [MemberAttribute(1)]
        public stRankTitle[] data;

        public MSGS2C_MISC_RANKTITLEINFO()
        {
            msgtype = SUBTYPE;
        }
    }
}
