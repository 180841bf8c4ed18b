namespace Google.ProtocolBuffers
{
    /// <summary>
    /// The whole event log (NetManager.OnEventLogList). Subtype
    /// MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_LIST of MSGS2C_EVENTLOG.
    /// </summary>
    public class MSGS2C_EVENTLOG_LIST : MSGS2C_EVENTLOG
    {
        public const byte SUBTYPE = (byte)MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_LIST;

        [MemberAttribute(0)]
        public stEventLog[] data;

        public MSGS2C_EVENTLOG_LIST()
        {
            msgtype = SUBTYPE;
        }
    }
}
