/// <summary>
/// The battle's reward (BattleConfig.reward). Nothing reads it in this build.
/// </summary>
[System.Serializable]
public class BattleReward
{
}
