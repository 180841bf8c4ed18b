using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The quests of one elder scroll (a chapter of the story): the scroll's id (its elder's id in the
/// elder table) and its quest groups, in the order they are done. Rows of the quest table.
/// </summary>
public class QusetScrolllist
{
    [XmlAttribute("ID")]
    public int scrollID;
    [XmlElement("Group")]
    public List<int> groupIDs = new List<int>();
}
