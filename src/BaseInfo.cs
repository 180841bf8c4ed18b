/// <summary>
/// One configuration of BaseConfig.
/// </summary>
public class BaseInfo
{
    public int ConfigID;
    public int AppType;
    public int AppNetType;
    public int SDKType;
    public int SDKPlatform;
    public string AppConfigUrl;
    public int Log;
    public int ChannelID;
    public string TokenURL;
    /// <summary>
    /// The GM page's address (SDKManager.openWeb_GM), its query to follow.
    /// </summary>
    public string GMURL;
    public int TT_cid;
    public int TT_uwid;
}
