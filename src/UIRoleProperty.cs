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

    /// <summary>
    /// Whether the property page has something waiting for the player (its red dot on the role
    /// window's tab).
    /// </summary>
    public static bool HaveRedTip;

    /// <summary>
    /// The sub-page to show when the page opens (the role window passes it on); 0 for the first.
    /// </summary>
    public static int sub_type_id;
}
