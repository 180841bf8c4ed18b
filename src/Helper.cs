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
}
