namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Subtypes of MSGS2C_EVENTLOG (the event log); the value is MsgBase.msgtype. The values are on
    /// the wire: never renumber them; add new ones with new numbers.
    /// </summary>
    public enum MSGS2C_EVENTLOG_TYPE
    {
        MSGS2C_EVENTLOG_LIST = 1,
        MSGS2C_EVENTLOG_ADD = 2,
    }
}
