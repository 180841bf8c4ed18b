/// <summary>
/// The pet the player has out (Player.petShowData).
/// </summary>
public class PetShowData
{
    /// <summary>
    /// The fighting pet's id; 0 for none.
    /// </summary>
    public uint PetID;
}
