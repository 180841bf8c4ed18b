/// <summary>
/// One piece of equipment a pet wears, as the server sends it (Player.GetPetEquip).
/// </summary>
public class PetEquipSever
{
    /// <summary>
    /// The equipment's own id.
    /// </summary>
    public uint eID;
    /// <summary>
    /// The goods index of the equipment.
    /// </summary>
    public uint eIndex;
    /// <summary>
    /// PETEQUIP_POS.
    /// </summary>
    public uint EquipPos;
    /// <summary>
    /// Its strengthen level.
    /// </summary>
    public uint upLevel;
}
