/// <summary>
/// The PK (attack) mode a player is in, as the server gives it; Helper._GetPKIcon names its icon.
/// </summary>
public enum EAttackModel
{
    /// <summary>
    /// 和平模式: attacks no player.
    /// </summary>
    Peace = 0,
}
