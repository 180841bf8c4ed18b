public enum UIFriendType
{
    /// <summary>
    /// Values 1–3 name the friend tabs. NULL=0 means no tab is chosen.
    /// </summary>
    NULL = 0,
    FRIEND_LIST = 1,
    FRIEND_RECOMMON = 2,
    FRIEND_CENCER = 3,
}
