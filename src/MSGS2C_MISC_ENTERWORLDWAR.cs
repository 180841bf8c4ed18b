namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The world war's state: the two sides' scores, in hundredths of a percent (NetManager.
    /// OnWorldWarReport; UIWorldWarReport.ShowThis). Subtype MSGS2C_MISC_TYPE.
    /// MSGS2C_MISC_ENTERWORLDWAR of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ENTERWORLDWAR : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ENTERWORLDWAR;

        [MemberAttribute(0)]
        public int clanValue;
        [MemberAttribute(1)]
        public int allianceValue;

        public MSGS2C_MISC_ENTERWORLDWAR()
        {
            msgtype = SUBTYPE;
        }
    }
}
