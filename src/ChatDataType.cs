/// <summary>
/// The kind of a link in the chat (an item, a place, ...), as the server numbers it
/// (MSGS2C_MISCCHATCLICK.nLinkType).
/// </summary>
public enum ChatDataType
{
}
