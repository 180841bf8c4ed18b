namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Event log messages; the handler reads msgtype (MSGS2C_EVENTLOG_TYPE) and reads the body
    /// again as the subtype class. Command 2008.
    /// </summary>
    public class MSGS2C_EVENTLOG : MsgBase
    {
        public const ushort CMD = 2008;

        public MSGS2C_EVENTLOG()
        {
            cmd = CMD;
        }
    }
}
