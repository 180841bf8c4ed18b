namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Subtypes of MSGS2C_SEALEXCHANGE (seal exchange); the value is MsgBase.msgtype. The values
    /// are on the wire: never renumber them; add new ones with new numbers.
    /// </summary>
    public enum MSGS2C_SEALEXCHANGE_TYPE
    {
        MSGS2C_SEALEXCHANGE_RESULT = 1,
    }
}
