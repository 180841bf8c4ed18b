/// <summary>
/// The property page of the role window. Only the world level the server sends it is in this
/// build.
/// </summary>
public class UIRoleProperty : UIWindow
{
    /// <summary>
    /// The world level, and its experience factor.
    /// </summary>
    public static int myWorldLv;
    public static float nFactor;
}
