/// <summary>
/// Which sign-in SDK the build uses, from BaseConfig's SDKType.
/// </summary>
public enum APPSDKType
{
    Local = 0,
    MySDK = 1,
    AndroidSDK = 2,
    IOSSDK = 3,
    GoogleIOSSDK = 4,
    TTSDK = 5,
    TTAndroid = 6,
}
