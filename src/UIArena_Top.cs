/// <summary>
/// The top panel of the arena.
/// </summary>
public class UIArena_Top : UIWindow
{
}
