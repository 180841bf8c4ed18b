using System.Collections.Generic;

/// <summary>
/// The chat window. Only the links the server hands to the chat are in this build.
/// </summary>
public class UIChat : UIWindow
{
    /// <summary>
    /// The links handed to the chat, oldest first, for the window to put in the player's message.
    /// </summary>
    public static List<KeyValuePair<ChatDataType, string>> chatLinks = new List<KeyValuePair<ChatDataType, string>>();

    /// <summary>
    /// Hands a link (an item, a place, ...) to the chat.
    /// </summary>
    public static void AddChatLink(ChatDataType type, string data)
    {
        chatLinks.Add(new KeyValuePair<ChatDataType, string>(type, data));
    }

    /// <summary>
    /// The page the chat's goods list (the goods to show in a message) turns to: 1 up, 2 down,
    /// 0 none.
    /// </summary>
    public static int GoodsPageType;

    public static void UpdateGoodsPage(bool bPageUp)
    {
        GoodsPageType = bPageUp ? 1 : 2;
    }

    /// <summary>
    /// The channel the chat window shows and the one it sends on when it next opens, as
    /// SetChannel set them; bChannelSet: it should take them.
    /// </summary>
    public static ECHATTYPE showChannel;
    public static ECHATTYPE sendChannel;
    public static bool bChannelSet;

    public static void SetChannel(ECHATTYPE show, ECHATTYPE send, bool bSet)
    {
        showChannel = show;
        sendChannel = send;
        bChannelSet = bSet;
    }
}
