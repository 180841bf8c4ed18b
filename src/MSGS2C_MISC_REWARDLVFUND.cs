namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A level fund reward was claimed (NetManager.OnGrandGemGet). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_REWARDLVFUND of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_REWARDLVFUND : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_REWARDLVFUND;

        [MemberAttribute(0)]
        public int nLevel;
        [MemberAttribute(1)]
        public int RewardGem;

        public MSGS2C_MISC_REWARDLVFUND()
        {
            msgtype = SUBTYPE;
        }
    }
}
