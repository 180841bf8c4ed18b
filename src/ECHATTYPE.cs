/// <summary>
/// Chat channels.
/// </summary>
public enum ECHATTYPE
{
    /// <summary>
    /// The trade (guild) channel.
    /// </summary>
    CHAT_TRADE,
}
