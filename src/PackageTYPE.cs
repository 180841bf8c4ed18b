/// <summary>
/// The player's goods containers: the bag, the equipment bag, the quest bag and the storage.
/// </summary>
public enum PackageTYPE
{
    P_Normal = 0,
    P_Equip = 1,
    P_Quest = 2,
    P_Depot = 3,
}
