namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Subtypes of MSGS2C_VIPMATCH (VIP value and due time); the value is MsgBase.msgtype. The
    /// values are on the wire: never renumber them; add new ones with new numbers.
    /// </summary>
    public enum MSGS2C_VIPMATCH_TYPE
    {
        MSGS2C_VIPMATCH_UPDATE = 1,
        MSGS2C_VIPMATCH_UPDATEDUETIME = 2,
    }
}
