/// <summary>
/// A pet's base settings in the pet table (OnePetInfo.baseinfo): its name, quality and icon.
/// </summary>
public class PetBaseInfo
{
    /// <summary>
    /// String id of the pet's name.
    /// </summary>
    public int NameIndex;
    /// <summary>
    /// EMyColor.
    /// </summary>
    public int BaseQuality;
    public string IconName = string.Empty;
}
