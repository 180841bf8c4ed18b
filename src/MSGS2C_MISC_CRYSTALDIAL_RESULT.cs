namespace Google.ProtocolBuffers
{
    /// <summary>
    /// What the crystal dial gave (UICrystalDial.RewardMsg). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_CRYSTALDIAL_RESULT of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_CRYSTALDIAL_RESULT : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_CRYSTALDIAL_RESULT;

        public MSGS2C_MISC_CRYSTALDIAL_RESULT()
        {
            msgtype = SUBTYPE;
        }
    }
}
