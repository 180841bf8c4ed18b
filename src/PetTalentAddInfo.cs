/// <summary>
/// A talent a pet has learned, and its level (PetData.GetTalentAddInfo).
/// </summary>
public class PetTalentAddInfo
{
    public uint TalentID;
    public uint TalentLv;
}
