using UnityEngine;

/// <summary>
/// The pet window's talent panel (UIPet's UIPetTalent). Its view and its talent requests are not
/// in this build; it holds the pet it shows.
/// </summary>
public class UIPetTalent : MonoBehaviour
{
    /// <summary>
    /// The pet whose talents are shown.
    /// </summary>
    public PetData curPet;

    public void SetData(PetData pd)
    {
        curPet = pd;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
