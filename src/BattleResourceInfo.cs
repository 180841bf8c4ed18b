using System.Collections.Generic;

/// <summary>
/// The resource points of one battle map.
/// </summary>
public class BattleResourceInfo
{
    public int MapID;
    public List<BattleResourceItem> list = new List<BattleResourceItem>();
}
