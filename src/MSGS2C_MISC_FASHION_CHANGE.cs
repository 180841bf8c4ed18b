namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The fashion the main player wears changed, the answer to MSGC2S_NFASHION_WEAR and
    /// MSGC2S_NFASHION_UNDRESS (NetManager.OnFashionChange): its index (0: none) and the model it
    /// shows. Subtype MSGS2C_MISC_TYPE.MSGS2C_MISC_FASHION_CHANGE of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_FASHION_CHANGE : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_FASHION_CHANGE;

        [MemberAttribute(0)]
        public uint index;
        [MemberAttribute(1)]
        public int modelid;

        public MSGS2C_MISC_FASHION_CHANGE()
        {
            msgtype = SUBTYPE;
        }
    }
}
