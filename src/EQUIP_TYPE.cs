/// <summary>
/// Kinds of equipment by the goods table's EquipType (an enchant scheme's SchemeType names the
/// kind it enchants). EquipType is also the slot the equipment is worn in (EQUIP_POS).
/// </summary>
public enum EQUIP_TYPE
{
    EQUIP_RING = 7,
}
