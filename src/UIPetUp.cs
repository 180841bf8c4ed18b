using UnityEngine;

/// <summary>
/// The pet window's star rank-up panel (UIPet's UI_UpPet). Its view and its rank-up request are
/// not in this build; it holds the pet being raised, the pet picked to be used up, and the pet
/// the rank-up asks to use up.
/// </summary>
public class UIPetUp : MonoBehaviour
{
    /// <summary>
    /// Top star rank; the rank-up from it goes to star 1 of the next quality.
    /// </summary>
    private const int PetSarMax = 5;

    /// <summary>
    /// The pet whose rank-up the feed view goes back to when it closes; 0 for none.
    /// </summary>
    public static uint BackPetUpID = 0;
    /// <summary>
    /// The pet picked to be used up in the rank-up; 0 for none.
    /// </summary>
    public static uint UpCostPetID = 0;
    /// <summary>
    /// The pet the rank-up being made asks to use up; null when it uses none.
    /// </summary>
    public static PetUpConsume petConsume;

    /// <summary>
    /// The pet being raised.
    /// </summary>
    public uint NowPetUpID;

    /// <summary>
    /// Shows the rank-up of that pet: the next star rank's row of the pet table, whose pet to
    /// use up the pet list offers.
    /// </summary>
    public void SetData(uint petID)
    {
        gameObject.SetActive(true);
        NowPetUpID = petID;
        petConsume = null;
        PetData pd = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData(petID);
        if (pd == null)
            return;
        PetSarInfo next;
        if (pd.startRank == PetSarMax)
            next = UnitySingleton<DataManager>.Instance.GetPetStarInfo((uint)(pd.Quality + 1), pd.Index, 1);
        else
            next = UnitySingleton<DataManager>.Instance.GetPetStarInfo((uint)pd.Quality, pd.Index, pd.startRank + 1);
        if (next != null)
            petConsume = next.petUpConsume.Find(c => c.petindex > 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
