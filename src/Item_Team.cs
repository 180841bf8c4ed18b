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

    /// <summary>
    /// Shows the member: its name and level.
    /// </summary>
    public void SetData(TeamMemberInfo info)
    {
        member = info;
        transform.FindChild("Label_Name").GetComponent<UILabel>().text = info.szName;
        transform.FindChild("Label_Lv").GetComponent<UILabel>().text = info.nLevel.ToString();
    }
}
