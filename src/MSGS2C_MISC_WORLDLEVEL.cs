namespace Google.ProtocolBuffers
{
    /// <summary>
    /// World level and its exp factor (NetManager.OnGetWorldLvInfo). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_WORLDLEVEL of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_WORLDLEVEL : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_WORLDLEVEL;

        [MemberAttribute(0)]
        public uint nWorldLevel;
        [MemberAttribute(1)]
        public float nFactor;

        public MSGS2C_MISC_WORLDLEVEL()
        {
            msgtype = SUBTYPE;
        }
    }
}
