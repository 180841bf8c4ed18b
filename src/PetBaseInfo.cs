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
    /// <summary>
    /// The model's id (DataManager.GetModelName), and its scale and height offset when shown in
    /// the interface.
    /// </summary>
    public int ModelID;
    public float PetFcubage = 1f;
    public float PetHighOffset;
    /// <summary>
    /// String id of the pet's type description.
    /// </summary>
    public int PetTypeDesc;
}
