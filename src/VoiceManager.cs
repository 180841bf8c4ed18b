using UnityEngine;

/// <summary>
/// Entry point for voice; the SDK is picked once and cached for the lifetime of the process.
/// </summary>
public class VoiceManager : UnitySingleton<VoiceManager>, IManager
{
    private static VoiceBaseSDK _sdk;

    // Properties
    public static VoiceBaseSDK sdk
    {
        get
        {
            // Lazy lookup; the static cache survives scene reloads even if the component is
            // destroyed, leaving a destroyed reference.
            if (VoiceManager._sdk == null)
            {
                VoiceManager._sdk = UnitySingleton<VoiceManager>.Instance.Get();

            }
            return VoiceManager._sdk;
        }
    }

    public static int ServerID
    {
        get
        {
            // Voice server id follows the game server the player chose at login.
            return LoginInfo.CurChoseServerId;
        }
    }

    // Methods
    public bool Init()
    {
        return VoiceManager.sdk.Init();
    }

    public VoiceBaseSDK Get()
    {
        // Always returns the MYVoiceSDK component on this object, adding or fetching it through
        // Helper.
        return Helper.TryGetComponent<MYVoiceSDK>(base.gameObject);
    }
}
