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
}
