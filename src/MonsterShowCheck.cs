using System.Xml.Serialization;

/// <summary>
/// When a monster's mark shows: while a script value of the player has a value, or while a quest
/// is in a state. Neither set means always.
/// </summary>
[System.Serializable]
public class MonsterShowCheck
{
    [XmlElement("Var")]
    public MonsterCheckVar checkvar = new MonsterCheckVar();
    [XmlElement("Quest")]
    public MonsterQuestVar questvar = new MonsterQuestVar();
}
