/// <summary>
/// The battle's level segments (BattleConfig.LvlSet). Nothing reads them in this build.
/// </summary>
[System.Serializable]
public class BattleLvSet
{
}
