using System;

/// <summary>
/// The game's small shared tools.
/// </summary>
public class Helper
{
    /// <summary>
    /// The URL with a query value that changes on every call, so no cache answers it.
    /// </summary>
    public static string GetNoCacheURL(string url)
    {
        return url + (url.Contains("?") ? "&" : "?") + "nc=" + DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Scales a screen wider than 1920 down to 1920 wide, keeping its shape.
    /// </summary>
    public static void GetNormalScreen(ref int width, ref int height)
    {
        const int normalWidth = 1920;
        if (width <= normalWidth)
            return;
        height = height * normalWidth / width;
        width = normalWidth;
    }
}
