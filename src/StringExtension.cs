/// <summary>
/// The game's shorthand on strings.
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// The text in the colour (MyColor.GetColor): "[ff0000]text[-]" for red.
    /// </summary>
    public static string GetColor(this string text, EMyColor color)
    {
        return MyColor.GetColor(text, color);
    }
}
