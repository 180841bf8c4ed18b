using UnityEngine;

public class IOSStrokitManager : UnitySingleton<IOSStrokitManager>, IManager
{
    public bool Init()
    {
        // Keeps this manager alive across scene loads.
        DontDestroyOnLoad(this);
        return true;
    }
}
