/// <summary>
/// One reward of the crystal dial (Item_CrystalDial): its count and icon, or, when isShowName is
/// nonzero, the string id of the name shown in place of the count.
/// </summary>
[System.Serializable]
public class CystalGoods
{
    public int num;
    public string IconName = string.Empty;
    public int isShowName;
    public int ShowName;
}
