namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A daily vitality stage was reached (NetManager.OnVitalityStageReach). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_STAGE_REACH of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_VITALITY_STAGE_REACH : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_STAGE_REACH;

        [MemberAttribute(0)]
        public int nStageID;

        public MSGS2C_MISC_VITALITY_STAGE_REACH()
        {
            msgtype = SUBTYPE;
        }
    }
}
