namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Walk to an adventure NPC (NetManager.OnAdventureFindWay). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_PATHWAYNPC of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_ADVENTURE_PATHWAYNPC : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_PATHWAYNPC;

        /// <summary>
        /// The NPC's org name.
        /// </summary>
        [MemberAttribute(0, 32)]
        public string orgName;

        public MSGS2C_MISC_ADVENTURE_PATHWAYNPC()
        {
            msgtype = SUBTYPE;
        }
    }
}
