namespace Google.ProtocolBuffers
{
    /// <summary>
    /// An adventure quest changed (QuestManager.UpdateAdventureInfo). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATE of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ADVENTURE_UPDATE : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATE;

        public MSGS2C_MISC_ADVENTURE_UPDATE()
        {
            msgtype = SUBTYPE;
        }
    }
}
