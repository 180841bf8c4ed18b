namespace Google.ProtocolBuffers
{
    /// <summary>
    /// An adventure reward was claimed (NetManager.OnAdventureReward). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_REWARDRESULT of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ADVENTURE_REWARDRESULT : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_REWARDRESULT;

        /// <summary>
        /// Adventure id, 0 for all.
        /// </summary>
        [MemberAttribute(0)]
        public int id;

        public MSGS2C_MISC_ADVENTURE_REWARDRESULT()
        {
            msgtype = SUBTYPE;
        }
    }
}
