using System.Collections;
using UnityEngine;

/// <summary>
/// Receives the sign-in SDK's answers, which come as JSON text sent to the object named
/// "SDKCallback", and hands them on to SDKManager.sdk's handlers.
/// </summary>
public class SDKCallback : MonoBehaviour
{
    const string ObjectName = "SDKCallback";

    static SDKCallback instance;

    /// <summary>
    /// Makes the receiving object once; later calls keep the one there is.
    /// </summary>
    public static void InitCallback()
    {
        if (instance != null)
            return;
        GameObject obj = new GameObject(ObjectName);
        DontDestroyOnLoad(obj);
        instance = obj.AddComponent<SDKCallback>();
    }

    public static SDKCallback GetCallBack()
    {
        InitCallback();
        return instance;
    }

    /// <summary>
    /// A sign-in answer: keys isSuc, isSwitchAccount, sdkUserID, sdkUsername, token and MAC.
    /// A missing key leaves its default (isSuc false); text that is not a JSON object is a
    /// failed sign-in.
    /// </summary>
    public void OnLoginSuc(string jsonData)
    {
        LoginResult result = new LoginResult();
        Hashtable data = MyJson.jsonDecode(jsonData) as Hashtable;
        if (data != null)
        {
            result.isSuc = GetBool(data, "isSuc");
            result.isSwitchAccount = GetBool(data, "isSwitchAccount");
            result.sdkUserID = GetString(data, "sdkUserID");
            result.sdkUsername = GetString(data, "sdkUsername");
            result.token = GetString(data, "token");
            result.mac = GetString(data, "MAC");
        }
        BaseSDK sdk = SDKManager.sdk;
        if (sdk.OnLoginSuc != null)
            sdk.OnLoginSuc(result);
    }

    static bool GetBool(Hashtable data, string key)
    {
        object value = data[key];
        if (value is bool)
            return (bool)value;
        bool b;
        return value != null && bool.TryParse(value.ToString(), out b) && b;
    }

    static string GetString(Hashtable data, string key)
    {
        object value = data[key];
        return value == null ? string.Empty : value.ToString();
    }
}
