using UnityEngine;

/// <summary>
/// PetManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class PetManager : UnitySingleton<PetManager>
{
    /// <summary>
    /// Applies the "hide head displays" setting to the pets' head displays. Those displays are
    /// not in this build, so there is nothing to apply it to.
    /// </summary>
    public void ResetHeadShow()
    {
    }

    /// <summary>
    /// Applies the "hide other models" setting to the pets' models. Pet models are not loaded in
    /// this build, so there is nothing to hide.
    /// </summary>
    public void ReSetPetModel()
    {
    }
}
