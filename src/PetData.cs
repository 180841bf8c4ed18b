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
    public int level;
    /// <summary>
    /// EMyColor, and the star rank (1 to 5) at that quality.
    /// </summary>
    public int Quality;
    public int startRank;
    /// <summary>
    /// Experience in the current level, and the experience the level takes.
    /// </summary>
    public uint CurExp;
    public uint CurMaxExp;
    /// <summary>
    /// Talent points not spent yet.
    /// </summary>
    public uint TalentPoint;
    public System.Collections.Generic.List<PetSkillData> PetCurSkill = new System.Collections.Generic.List<PetSkillData>();
    public System.Collections.Generic.List<PetTalentAddInfo> talents = new System.Collections.Generic.List<PetTalentAddInfo>();
    /// <summary>
    /// The equipment the pet wears (Player.GetPetEquip).
    /// </summary>
    public System.Collections.Generic.List<PetEquipSever> equips = new System.Collections.Generic.List<PetEquipSever>();

    /// <summary>
    /// The fight power of the pet's properties at its star rank and quality (the pet table's),
    /// rounded up; 0 when the table has no such pet.
    /// </summary>
    public int GetFightPower()
    {
        OnePetInfo info = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(Index);
        if (info == null)
            return 0;
        float power = 0;
        System.Collections.Generic.List<PropertyBase> pros = info.GetPetProBase(startRank, Quality);
        for (int i = 0; i < pros.Count; i++)
            power += MySingleton<Helper>.Instance.GetFightPower(0, pros[i].Type, pros[i].Value, false);
        return UnityEngine.Mathf.CeilToInt(power);
    }

    /// <summary>
    /// The pet's name from the pet table; empty when the table has no such pet.
    /// </summary>
    public string GetPetName()
    {
        OnePetInfo info = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(Index);
        return info == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(info.baseinfo.NameIndex);
    }

    /// <summary>
    /// The talent of that id the pet has learned; null when it has not.
    /// </summary>
    public PetTalentAddInfo GetTalentAddInfo(uint talentID)
    {
        return talents.Find(t => t.TalentID == talentID);
    }
}
