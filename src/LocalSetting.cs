using UnityEngine;

/// <summary>
/// Settings kept on this device, in PlayerPrefs.
/// </summary>
public static class LocalSetting
{
    public static SysSetting SysSetting = new SysSetting();

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keeps data as its XML text under the key.
    /// </summary>
    public static void SetData<T>(string key, T data)
    {
        SetString(key, MyXML.SaveData<T>(data));
    }

    /// <summary>
    /// A per-account switch: -1 until it is set.
    /// </summary>
    public static int GetOnlineSetting(string key)
    {
        return PlayerPrefs.GetInt(OnlineKey(key), -1);
    }

    public static void SetOnlineSetting(string key, int value)
    {
        PlayerPrefs.SetInt(OnlineKey(key), value);
        PlayerPrefs.Save();
    }

    static string OnlineKey(string key)
    {
        return LoginInfo.UserID + "@" + key;
    }

    /// <summary>
    /// Whether the player lets the named activity notify; on unless turned off.
    /// </summary>
    public static bool GetActiveNotificationState(string script)
    {
        return PlayerPrefs.GetInt("Notify@" + script, 1) == 1;
    }

    public static void SetActiveNotificationState(string script, bool active)
    {
        PlayerPrefs.SetInt("Notify@" + script, active ? 1 : 0);
        PlayerPrefs.Save();
    }
}
