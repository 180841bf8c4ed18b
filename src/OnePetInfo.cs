/// <summary>
/// One row of the pet table (DataManager.GetPetInfoByIndex).
/// </summary>
public class OnePetInfo
{
    public PetBaseInfo baseinfo = new PetBaseInfo();
    /// <summary>
    /// The pet kind's index in the pet table.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("Index")]
    public uint Index;
    public OnePetTalent petTalent = new OnePetTalent();
    /// <summary>
    /// The skills the pet kind has, each with the top level it can reach.
    /// </summary>
    [System.Xml.Serialization.XmlElement("Skill")]
    public System.Collections.Generic.List<PetSkillData> skills = new System.Collections.Generic.List<PetSkillData>();

    /// <summary>
    /// The properties a pet of this kind has at that star rank and quality (the star table's
    /// row); empty when the table has none.
    /// </summary>
    public System.Collections.Generic.List<PropertyBase> GetPetProBase(int star, int quality)
    {
        PetSarInfo info = UnitySingleton<DataManager>.Instance.GetPetStarInfo((uint)quality, Index, star);
        return info == null ? new System.Collections.Generic.List<PropertyBase>() : info.pros;
    }
}
