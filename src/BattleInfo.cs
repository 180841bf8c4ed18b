/// <summary>
/// One battle of the battle settings (BattleConfig.list). Nothing reads it in this build.
/// </summary>
[System.Serializable]
public class BattleInfo
{
}
