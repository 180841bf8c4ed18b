/// <summary>
/// The storage window. The window is not in this build; the page its list turns to is kept for it.
/// </summary>
public class UIDepot
{
    /// <summary>
    /// The page the list turns to: 1 up, 2 down, 0 none.
    /// </summary>
    public static int PageType;

    public static void changePage(bool bPageUp)
    {
        PageType = bPageUp ? 1 : 2;
    }
}
