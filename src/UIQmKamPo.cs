/// <summary>
/// The lucky dial window. HaveThisActive is the dial activity running, above 0 while it runs (the
/// main screen shows its button only then).
/// </summary>
public class UIQmKamPo : UIWindow
{
    public static int HaveThisActive;
}
