namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The main player awakened (NetManager.OnPlayerOccStageUp). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_OCCSTAGEUP of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_OCCSTAGEUP : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_OCCSTAGEUP;

        /// <summary>
        /// OccStage now.
        /// </summary>
        [MemberAttribute(0)]
        public byte nOccStage;

        public MSGS2C_MISC_OCCSTAGEUP()
        {
            msgtype = SUBTYPE;
        }
    }
}
