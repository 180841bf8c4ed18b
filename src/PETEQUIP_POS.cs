/// <summary>
/// A pet's equipment slots. The values are the 1-based slot positions the pet's equipment list
/// takes (UIPetEquipList.Show).
/// </summary>
public enum PETEQUIP_POS
{
    PETEPOS_WEAPON = 1,
    PETEPOS_NECKLACE = 2,
    PETEPOS_GLOVE = 3,
    PETEPOS_MEDAL = 4,
}
