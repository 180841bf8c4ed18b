using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pet window's break-down panel (UIPet's UIPetDecomposition): the pets picked to break
/// down, at most MaxPetNum, and the quality filter picked (0 for none). Its view and its
/// break-down request are not in this build.
/// </summary>
public class UIPetDecompostion : MonoBehaviour
{
    private const int MaxPetNum = 10;

    /// <summary>
    /// The ids of the pets picked; the pet list's rows mark them (Item_PetList.SetCheck).
    /// </summary>
    public static List<uint> decomposePets = new List<uint>();

    private int checkType = 0;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the pets picked.
    /// </summary>
    public void SetEmpty()
    {
        decomposePets.Clear();
    }

    public bool PetIsInDecompostionPetList(uint petID)
    {
        return decomposePets.Contains(petID);
    }

    public bool PetIsFull()
    {
        return decomposePets.Count >= MaxPetNum;
    }

    /// <summary>
    /// Picks the pet, unless it is picked already or the panel is full.
    /// </summary>
    public void AddPetDecomposion(uint petID)
    {
        if (!PetIsInDecompostionPetList(petID) && !PetIsFull())
            decomposePets.Add(petID);
    }

    public void DelPetDecomposionList(uint petID)
    {
        decomposePets.Remove(petID);
    }

    public int GetCheckType()
    {
        return checkType;
    }

    public void SetCheckType(int sType)
    {
        checkType = sType;
    }
}
