namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The new player gift (NetManager.OnNewPlayerGiftInfo; UIManager.TimeForNPG). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWPLAYERREWARD of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_NEWPLAYERREWARD : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWPLAYERREWARD;

        /// <summary>
        /// Seconds until the gift can be taken; 0 when it can.
        /// </summary>
        [MemberAttribute(0)]
        public int nRemainTime;

        public MSGS2C_MISC_NEWPLAYERREWARD()
        {
            msgtype = SUBTYPE;
        }
    }
}
