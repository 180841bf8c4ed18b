using System.Collections.Generic;

/// <summary>
/// Colours text with NGUI's colour tags.
/// </summary>
public static class MyColor
{
    static readonly Dictionary<EMyColor, string> colors = new Dictionary<EMyColor, string>
    {
        { EMyColor.White, "ffffff" },
        { EMyColor.Green, "00ff00" },
        { EMyColor.Blue, "00a2ff" },
        { EMyColor.Purple, "c800ff" },
        { EMyColor.Orange, "ff9600" },
        { EMyColor.Red, "ff0000" },
        { EMyColor.Gold, "ffd700" },
        { EMyColor.GRAY, "808080" },
    };

    /// <summary>
    /// The colour's hex code, such as "ff0000" for red; empty for a value that is no colour.
    /// </summary>
    public static string GetColor(EMyColor color)
    {
        string code;
        return colors.TryGetValue(color, out code) ? code : string.Empty;
    }

    /// <summary>
    /// The text in the colour: "[ff0000]text[-]" for red. A value that is no colour leaves the
    /// text as it is.
    /// </summary>
    public static string GetColor(string text, EMyColor color)
    {
        string code = GetColor(color);
        if (code.Length == 0)
        {
            return text;
        }
        return "[" + code + "]" + text + "[-]";
    }

    /// <summary>
    /// The text of that string id in the colour.
    /// </summary>
    public static string GetColor(int stringID, EMyColor color)
    {
        return GetColor(UnitySingleton<DataManager>.Instance.GetString(stringID), color);
    }

    /// <summary>
    /// The text in the colour, as GetColor.
    /// </summary>
    public static string SetColor(string text, EMyColor color)
    {
        return GetColor(text, color);
    }
}
