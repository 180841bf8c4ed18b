using UnityEngine;

/// <summary>
/// MonsterManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class MonsterManager : UnitySingleton<MonsterManager>
{
}
