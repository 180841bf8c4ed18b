using System.Collections.Generic;

/// <summary>
/// BaseConfig in StreamingAssets: the build's settings, one BaseInfo per configuration; ConfigID
/// picks the one in use.
/// </summary>
public class XMLBaseConfig
{
    public int ConfigID;
    public string GameBaseVersion;
    public string TTDataURL;
    public string BackYuMing;
    public List<BaseInfo> baseList = new List<BaseInfo>();
}
