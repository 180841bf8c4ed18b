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

    /// <summary>
    /// The MAC address of the first network interface that is up and not loopback, as 12 hex
    /// digits; empty when there is none.
    /// </summary>
    public static string GetMacStr()
    {
        foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
        {
            if (ni.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Up
                || ni.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                continue;
            string mac = ni.GetPhysicalAddress().ToString();
            if (mac.Length > 0)
                return mac;
        }
        return string.Empty;
    }

    /// <summary>
    /// Now, as a Unix timestamp: whole seconds since 1970-01-01 UTC.
    /// </summary>
    public static uint GetUTCTime()
    {
        return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// A Unix timestamp (whole seconds since 1970-01-01 UTC) as a date.
    /// </summary>
    public static DateTime GetUTCTime(uint seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
    }

    /// <summary>
    /// The whole time left, given in seconds, as "hh:mm:ss" (hours not wrapped at a day). Below 0
    /// counts as 0.
    /// </summary>
    public static string GetTimeShowAll(int seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return IntToString(seconds / 3600, 2) + ":" + IntToString(seconds % 3600 / 60, 2) + ":" + IntToString(seconds % 60, 2);
    }

    /// <summary>
    /// Sets the quality frame of that goods quality on the sprite: qualities 2 to 7 have a frame
    /// (as GoodsData.SetQualitySprite); any other hides the sprite.
    /// </summary>
    public static void SetGoodQualityName(UISprite spr, int quality)
    {
        string name = quality >= 2 && quality <= 7 ? "Icon_00" + (24 + quality) : string.Empty;
        if (string.IsNullOrEmpty(name))
        {
            spr.enabled = false;
        }
        else
        {
            spr.enabled = true;
            spr.spriteName = name;
        }
    }

    /// <summary>
    /// The MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.
    /// </summary>
    public static string MD5(string str)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(str));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    /// <summary>
    /// The text of count UTF-8 bytes starting at index.
    /// </summary>
    public static string UTF8ToString(byte[] bytes, int index, int count)
    {
        return System.Text.Encoding.UTF8.GetString(bytes, index, count);
    }

    /// <summary>
    /// The server's clock now (Global.ServerTime) as a date.
    /// </summary>
    public static DateTime GetServerUTCTime()
    {
        return GetServerUTCTime((long)Global.ServerTime);
    }

    /// <summary>
    /// A server time in milliseconds since 1970-01-01 as a date.
    /// </summary>
    public static DateTime GetServerUTCTime(long milliseconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds);
    }

    /// <summary>
    /// The number with at least width digits, zero-padded: 5 with width 2 gives "05".
    /// </summary>
    public static string IntToString(int value, int width)
    {
        return value.ToString("D" + width);
    }

    /// <summary>
    /// The object's T, added to it first if it has none.
    /// </summary>
    public static T TryGetComponent<T>(UnityEngine.GameObject obj) where T : UnityEngine.Component
    {
        T component = obj.GetComponent<T>();
        if (component == null)
            component = obj.AddComponent<T>();
        return component;
    }

    /// <summary>
    /// Whether the text holds nothing but digits and English letters.
    /// </summary>
    public bool CheckStrOnlyHaveNumAndEn(string str)
    {
        foreach (char c in str)
        {
            if (!(c >= '0' && c <= '9') && !(c >= 'a' && c <= 'z') && !(c >= 'A' && c <= 'Z'))
                return false;
        }
        return true;
    }

    /// <summary>
    /// The server list's sprite of a server state (ServerInfo.state): "ServerState" and the state.
    /// </summary>
    public static string GetServerStateSprite(int state)
    {
        return "ServerState" + state;
    }

    /// <summary>
    /// A number as the interface shows it: in full below 100000, else in thousands ("K") or, from
    /// 100 million, in millions ("M"), with decimals digits after the point.
    /// </summary>
    public static string GetNumShowString(ulong num, int decimals = 0)
    {
        string format = "F" + (decimals < 0 ? 0 : decimals);
        if (num < 100000)
            return num.ToString();
        if (num < 100000000)
            return (num / 1000.0).ToString(format) + "K";
        return (num / 1000000.0).ToString(format) + "M";
    }

    /// <summary>
    /// A number as the interface shows it (GetNumShowString of ulong); a negative one in full.
    /// </summary>
    public static string GetNumShowString(long num, int decimals = 0)
    {
        if (num < 0)
            return num.ToString();
        return GetNumShowString((ulong)num, decimals);
    }

    /// <summary>
    /// The portrait sprite of the occupation at that awakening stage (the occupation table's
    /// HeadIcon); empty when the table has no such row.
    /// </summary>
    public static string GetHeadIcon(int occupation, int stage)
    {
        OccupationInfo info = Occupation.GetInfo(occupation, stage);
        return info == null ? string.Empty : info.HeadIcon;
    }

    /// <summary>
    /// The time left, given in seconds, as a countdown: type 1 "hh:mm:ss" (hours not wrapped at
    /// a day), type 2 the short "mm:ss" while under an hour, else as type 1. Below 0 counts as 0;
    /// parts of a second are dropped.
    /// </summary>
    public string SetLastTimeShow(float time, int type = 1)
    {
        int second = time < 0 ? 0 : (int)time;
        int hours = second / 3600;
        int minutes = second % 3600 / 60;
        int seconds = second % 60;
        if (type == 2 && hours == 0)
            return IntToString(minutes, 2) + ":" + IntToString(seconds, 2);
        return IntToString(hours, 2) + ":" + IntToString(minutes, 2) + ":" + IntToString(seconds, 2);
    }

    /// <summary>
    /// A time, given in seconds, in hours and minutes: "hh:mm" (hours not wrapped at a day).
    /// Below 0 counts as 0; the seconds are dropped.
    /// </summary>
    public string SetHourTimeShow(int seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return IntToString(seconds / 3600, 2) + ":" + IntToString(seconds % 3600 / 60, 2);
    }

    /// <summary>
    /// The icon sprite of a PK mode: "pkmodel" and the mode's number.
    /// </summary>
    public string _GetPKIcon(EAttackModel model)
    {
        return "pkmodel" + (int)model;
    }

    /// <summary>
    /// A text from the server without the NUL bytes and blanks that pad its field at the end.
    /// </summary>
    public static string TrimEnd(string str)
    {
        if (str == null)
            return string.Empty;
        return str.TrimEnd('\0').TrimEnd();
    }

    /// <summary>
    /// The title line of a quest in the quest list: its kind in brackets, then its name, grey while
    /// the main player is below the quest's level.
    /// </summary>
    public string GetQuestTypeStr(EQuestType type, int level, string name)
    {
        string str = "[" + GetQuestTypeName(type) + "] " + name;
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player != null && player.byLevel < level)
            str = MyColor.GetColor(str, EMyColor.GRAY);
        return str;
    }

    static string GetQuestTypeName(EQuestType type)
    {
        switch (type)
        {
            case EQuestType.QUESTTYPE_MAIN:
                return "Main";
            case EQuestType.QUESTTYPE_BRANCH:
                return "Side";
            case EQuestType.QUESTTYPE_ELDER:
                return "Chapter";
            case EQuestType.QUESTTYPE_JOB:
                return "Class";
            case EQuestType.QUESTTYPE_FAMILY:
            case EQuestType.QUESTTYPE_FAMILYTTable:
                return "Family";
            case EQuestType.QUESTTYPE_BOUNTY:
                return "Bounty";
            case EQuestType.QUESTTYPE_CARRIAGE:
                return "Escort";
            case EQuestType.QUESTTYPE_TREASURES:
                return "Treasure";
            case EQuestType.QUESTTYPE_ADVENTURE:
                return "Adventure";
            default:
                return type.ToString();
        }
    }

    /// <summary>
    /// The fight power a property gives: its value (scaled back first when isFloat) weighed by
    /// the property's score in the property table (AddtionConfig, the row of that index); 0 for a
    /// property the table does not hold. The table weighs all occupation types alike.
    /// </summary>
    public float GetFightPower(int occType, int proType, int value, bool isFloat)
    {
        AddtionConfig config = UnitySingleton<DataManager>.Instance.addtionConfig;
        if (config == null)
            return 0;
        AddtionCInfo info = config.infos.Find(a => a.index == proType);
        if (info == null)
            return 0;
        float v = isFloat ? value / info.GetValueScale : value;
        return v * info.MathScore;
    }

    /// <summary>
    /// The sprite of that grade (S, A, B) in the interface's atlas, named after the grade.
    /// </summary>
    public static string GetScoreIcon(EScore score)
    {
        return "Score_" + score;
    }

    /// <summary>
    /// The text in the colour of that hex code (MyColor.GetColor): "[ff0000]text[-]".
    /// </summary>
    public static string SetColor(string text, string colorCode)
    {
        return "[" + colorCode + "]" + text + "[-]";
    }

    /// <summary>
    /// A chance in hundredths of a percent (10000 is sure) as shown: 5000 gives "50%", 2550
    /// gives "25.5%".
    /// </summary>
    public static string GetOddString(int odds)
    {
        return (odds / 100f).ToString() + "%";
    }

    /// <summary>
    /// The time a fashion has left, given in seconds: "Nd hh:mm:ss" from a day on, else
    /// "hh:mm:ss". Below 0 counts as 0.
    /// </summary>
    public static string GetFashionTimeShow(int seconds)
    {
        if (seconds < 0)
            seconds = 0;
        int days = seconds / 86400;
        if (days == 0)
            return GetTimeShowAll(seconds);
        return days + "d " + GetTimeShowAll(seconds % 86400);
    }

    /// <summary>
    /// Whether the text holds a character a name or message may not: a control character, a
    /// symbol, a character outside the basic plane (emoji), or one of [ ] \ ' " % &amp; (the
    /// interface's colour codes and quotes).
    /// </summary>
    public bool CheckStrSpecial(string str)
    {
        if (string.IsNullOrEmpty(str))
            return false;
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (char.IsControl(c) || char.IsSymbol(c) || char.IsSurrogate(c) || "[]\\'\"%&".IndexOf(c) >= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The forbidden words, from StreamingAssets/ForbidWords.xml, read on first use.
    /// </summary>
    System.Collections.Generic.List<string> forbidWords;

    /// <summary>
    /// Whether the text holds a forbidden word (any case).
    /// </summary>
    public bool CheckWords(string str)
    {
        string word;
        return CheckWords(str, out word);
    }

    /// <summary>
    /// Whether the text holds a forbidden word (any case); word is the first one found, else
    /// empty.
    /// </summary>
    public bool CheckWords(string str, out string word)
    {
        word = string.Empty;
        if (string.IsNullOrEmpty(str))
            return false;
        if (forbidWords == null)
            forbidWords = MyXML.LoadXml<System.Collections.Generic.List<string>>(UnityEngine.Application.streamingAssetsPath + "/ForbidWords.xml", true)
                ?? new System.Collections.Generic.List<string>();
        for (int i = 0; i < forbidWords.Count; i++)
        {
            if (!string.IsNullOrEmpty(forbidWords[i]) && str.IndexOf(forbidWords[i], StringComparison.OrdinalIgnoreCase) >= 0)
            {
                word = forbidWords[i];
                return true;
            }
        }
        return false;
    }
}
