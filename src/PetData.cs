/// <summary>
/// One pet of the player, by its pet table index.
/// </summary>
public class PetData
{
    public uint Index;
}
