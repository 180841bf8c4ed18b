using System.Collections.Generic;

/// <summary>
/// Player's data from the server: its script values (daily counts and the like) by name, and its
/// creation time.
/// </summary>
public partial class Player : Role
{
    public uint creatTime;
    public Dictionary<string, int> scriptData = new Dictionary<string, int>();

    /// <summary>
    /// The script value of that name, 0 when the server has sent none.
    /// </summary>
    public int GetIntData(string name)
    {
        int value;
        scriptData.TryGetValue(name, out value);
        return value;
    }
}
