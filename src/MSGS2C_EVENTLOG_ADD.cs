namespace Google.ProtocolBuffers
{
    /// <summary>
    /// One new event (NetManager.OnAddEventLog). Subtype MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_ADD
    /// of MSGS2C_EVENTLOG.
    /// </summary>
    public class MSGS2C_EVENTLOG_ADD : MSGS2C_EVENTLOG
    {
        public const byte SUBTYPE = (byte)MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_ADD;

        [MemberAttribute(0)]
        public stEventLog data;

        public MSGS2C_EVENTLOG_ADD()
        {
            msgtype = SUBTYPE;
        }
    }
}
