/// <summary>
/// One event of the event log (MSGS2C_EVENTLOG_LIST, MSGS2C_EVENTLOG_ADD;
/// DataManager.EventLogList).
/// </summary>
public class stEventLog
{
    /// <summary>
    /// When, server seconds.
    /// </summary>
    [MemberAttribute(0)]
    public uint nEventTime;
}
