namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A vitality reward was claimed (NetManager.OnvialityGet). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_ACTIVTY_REWARD of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VITALITY_REWARD : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_ACTIVTY_REWARD;

        /// <summary>
        /// 0: a target, 1: a stage.
        /// </summary>
        [MemberAttribute(0)]
        public int nType;
        /// <summary>
        /// Target or stage id.
        /// </summary>
        [MemberAttribute(1)]
        public int nVitalityID;

        public MSGS2C_MISC_VITALITY_REWARD()
        {
            msgtype = SUBTYPE;
        }
    }
}
