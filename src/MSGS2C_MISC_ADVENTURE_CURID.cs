namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The current adventure (QuestManager.adventureID). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_CURID of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ADVENTURE_CURID : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_CURID;

        [MemberAttribute(0)]
        public int id;

        public MSGS2C_MISC_ADVENTURE_CURID()
        {
            msgtype = SUBTYPE;
        }
    }
}
