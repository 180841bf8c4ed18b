using UnityEngine;

/// <summary>
/// One slot of the left panel's team list, showing a member of the main player's team.
/// </summary>
public class Item_Team : MonoBehaviour
{
    /// <summary>
    /// The member the slot shows.
    /// </summary>
    public TeamMemberInfo member;

    public void SetData(TeamMemberInfo info)
    {
        member = info;
    }
}
