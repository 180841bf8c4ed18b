/// <summary>
/// The first recharge window. State is the player's first recharge: 0 not made yet, 1 made with
/// its reward waiting, 2 reward taken (the main screen then drops its button).
/// </summary>
public class UIFirstRecharge : UIWindow
{
    public static int State;
}
