/// <summary>
/// The genie decompose window's flag: the page its goods list turns to (1 up, 2 down). The
/// window itself is not in this build.
/// </summary>
public class UIGenieDecompose
{
    public static int pageType;
}
