using UnityEngine;

/// <summary>
/// PetManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class PetManager : UnitySingleton<PetManager>
{
}
