namespace Google.ProtocolBuffers
{
    /// <summary>
    /// All adventure quests (QuestManager.SerializerAdventure). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATEALL of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ADVENTURE_UPDATEALL : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATEALL;

        /// <summary>
        /// The adventure blob QuestManager reads.
        /// </summary>
        [MemberAttribute(0)]
        public byte[] data;

        public MSGS2C_MISC_ADVENTURE_UPDATEALL()
        {
            msgtype = SUBTYPE;
        }
    }
}
