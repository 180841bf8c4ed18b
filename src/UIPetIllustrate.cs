using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pet window's illustrated book (UIPet's UIPetIllustratedBook), where pets are made. The
/// book's pets and what making one takes are not in this build.
/// </summary>
public class UIPetIllustrate : MonoBehaviour
{
    /// <summary>
    /// The pet table indexes of the pets the player can make now.
    /// </summary>
    public static List<uint> canMekeList = new List<uint>();

    /// <summary>
    /// Finds the pets the player can make now. What making a pet takes is not in the pet table
    /// of this build, so none can be made.
    /// </summary>
    public static void CheckPetCanMake()
    {
        canMekeList.Clear();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the book's pets that can be made (canMekeList). The book's pet entries are not in
    /// this build, so there is nothing to mark.
    /// </summary>
    public void SetPetMakeTip()
    {
    }
}
