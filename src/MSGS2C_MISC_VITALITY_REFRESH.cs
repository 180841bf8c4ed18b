namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A vitality target's count changed (NetManager.OnvialityUpdate). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_REFRESH of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VITALITY_REFRESH : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_REFRESH;

        [MemberAttribute(0)]
        public int nVitalityID;
        [MemberAttribute(1)]
        public int nCurVal;

        public MSGS2C_MISC_VITALITY_REFRESH()
        {
            msgtype = SUBTYPE;
        }
    }
}
