/// <summary>
/// The window listing the requirements to fight an elder's boss that are not reached
/// (UIElderNotReachPro). Only the elder it shows is in this build; it opens by id.
/// </summary>
public class UIElderProNoReach : UIWindow
{
    /// <summary>
    /// The elder whose requirements the window shows.
    /// </summary>
    public static int ElderID;
}
