using System.Collections.Generic;

/// <summary>
/// The app config the game fetches at start from BaseConfig's URL: the newest app version, where
/// the app and the resources are downloaded, the login server's addresses, the game type and the
/// functions switched off.
/// </summary>
public class XMLAppConfig
{
    public int GameType;
    public AppVersionInfo MyVersion = new AppVersionInfo();
    public AppURLInfo URL = new AppURLInfo();
    public AppNetInfo LocalNet = new AppNetInfo();
    public AppNetInfo OuterNet = new AppNetInfo();
    /// <summary>
    /// Ids of the functions switched off.
    /// </summary>
    public List<int> CloseFunction = new List<int>();

    public bool FunctionCanUse(int functionID)
    {
        return !CloseFunction.Contains(functionID);
    }
}

public class AppVersionInfo
{
    public string AppVesion = string.Empty;
}

public class AppURLInfo
{
    public string AppURL = string.Empty;
    public string ResURL = string.Empty;
}

public class AppNetInfo
{
    public string Ip = string.Empty;
    public int Port;
}
