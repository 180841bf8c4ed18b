/// <summary>
/// The kinds of goods, as the goods table's Type column gives them.
/// </summary>
public enum GOODS_TYPE
{
    GT_USELESS = 0,
    GT_EQUIPMENT = 1,
    GT_CONSUMABLE = 2,
    GT_MATERIAL = 3,
    GT_QUEST = 4,
}
