/// <summary>
/// The score panel of a copy room; CurRoomID is the room (map) it shows.
/// </summary>
public class UIDuplicateScore : UIWindow
{
    public static int CurRoomID;
}
