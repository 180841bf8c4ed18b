using System.Collections.Generic;

/// <summary>
/// The quests of one elder scroll (a chapter of the story): the scroll's id and its quest groups,
/// in the order they are done.
/// </summary>
public class QusetScrolllist
{
    public int scrollID;
    public List<int> groupIDs = new List<int>();
}
