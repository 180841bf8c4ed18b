using UnityEngine;

/// <summary>
/// QuestManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class QuestManager : UnitySingleton<QuestManager>
{
}
