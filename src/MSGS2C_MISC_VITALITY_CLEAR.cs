namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The day's vitality was reset (NetManager.ClearVitaLity); it carries nothing more. Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_CLEAR of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VITALITY_CLEAR : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_CLEAR;

        public MSGS2C_MISC_VITALITY_CLEAR()
        {
            msgtype = SUBTYPE;
        }
    }
}
