/// <summary>
/// Which line of the left panel's room target a room text goes on: the first (the target the
/// player is led to) or the second.
/// </summary>
public enum EShowRoomType
{
    ESHOW_LEFTTYPE1 = 1,
    ESHOW_LEFTTYPE2 = 2,
}
