/// <summary>
/// The flag gives the paging direction.
/// </summary>
public delegate void _Event_PageChage(bool up);
