/// <summary>
/// The times the arena PVP runs (ArenaPVPInfo.time). Nothing reads them in this build.
/// </summary>
[System.Serializable]
public class BattleTimes
{
}
