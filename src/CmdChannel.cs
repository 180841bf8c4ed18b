namespace MelnoLin
{
    /// <summary>
    /// The voice SDK's command channel a callback reports on (YvCallBack); no channel is named.
    /// </summary>
    public enum CmdChannel
    {
    }
}
