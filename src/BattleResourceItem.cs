/// <summary>
/// A resource point of a battle map: its id, its place in world units and its minimap icons
/// while neutral or held by the red or the blue side.
/// </summary>
public class BattleResourceItem
{
    public int id;
    public float posX;
    public float posY;
    public string neutralIcon = string.Empty;
    public string redIcon = string.Empty;
    public string blueIcon = string.Empty;
}
