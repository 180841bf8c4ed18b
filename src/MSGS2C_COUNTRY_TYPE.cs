namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Subtypes of MSGS2C_COUNTRY (country variables); the value is MsgBase.msgtype. The values are
    /// on the wire: never renumber them; add new ones with new numbers.
    /// </summary>
    public enum MSGS2C_COUNTRY_TYPE
    {
        MSGS2C_COUNTRY_GETVAR_RESULT = 1,
    }
}
