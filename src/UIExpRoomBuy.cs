/// <summary>
/// The window buying power (wantShowType 1) or blessing (2) inside an activity room.
/// </summary>
public class UIExpRoomBuy : UIWindow
{
    public static int wantShowType;
}
