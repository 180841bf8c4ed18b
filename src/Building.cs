using UnityEngine;

/// <summary>
/// A building in the world that players ride and fight with (a siege engine): its portrait, its
/// HP and the main player's seat in it.
/// </summary>
public class Building : MonoBehaviour
{
    /// <summary>
    /// Sprite name of its portrait.
    /// </summary>
    public string HeadIcon = string.Empty;
    public ulong Hp;
    public ulong MaxHP;
    /// <summary>
    /// The seat the main player holds in it.
    /// </summary>
    public int MainSeatPos;

    public string GetBuildingHead()
    {
        return HeadIcon;
    }

    /// <summary>
    /// The share of HP left, 0 to 1 (0 while MaxHP is 0).
    /// </summary>
    public float curHpBarValue()
    {
        return MaxHP == 0 ? 0f : (float)Hp / MaxHP;
    }

    /// <summary>
    /// Puts the building's skills on the main screen's skill bar. The buildings' skill data is
    /// not in this build, so there are none to put.
    /// </summary>
    public void SetSkill()
    {
    }
}
