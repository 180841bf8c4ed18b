namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A daily vitality target progressed (NetManager.OnVitalityReach). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_REACH of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VITALITY_REACH : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_REACH;

        [MemberAttribute(0)]
        public int nVitalityID;
        /// <summary>
        /// 1: reached now, tell the player.
        /// </summary>
        [MemberAttribute(1)]
        public int isRealReach;
        /// <summary>
        /// Times done.
        /// </summary>
        [MemberAttribute(2)]
        public int doNum;
        /// <summary>
        /// Vitality points now.
        /// </summary>
        [MemberAttribute(3)]
        public int nCurPoint;

        public MSGS2C_MISC_VITALITY_REACH()
        {
            msgtype = SUBTYPE;
        }
    }
}
