/// <summary>
/// One pet of the player, by its pet table index.
/// </summary>
public class PetData
{
    /// <summary>
    /// The pet's own id (Player.GetPetData).
    /// </summary>
    public uint ID;
    public uint Index;
}
