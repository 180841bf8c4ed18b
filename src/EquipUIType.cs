/// <summary>
/// The tabs of the equipment window (UIEquipment): the one to open, or the one shown.
/// </summary>
public enum EquipUIType
{
    None = 0,
    Upgrade,
    UIRefine,
    Inlay,
    Suit_1,
    Suit_2,
    /// <summary>
    /// The enchant tab (UIEnchant).
    /// </summary>
    Enchant,
}
