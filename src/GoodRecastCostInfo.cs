/// <summary>
/// What a recast costs (the recast table's Cost element).
/// </summary>
[System.Serializable]
public class GoodRecastCostInfo
{
}
