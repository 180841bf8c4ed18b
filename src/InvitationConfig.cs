using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The root element is Invitation, not Root, and LevelLimit and ScriptName are read as attributes
/// of that root.
/// </summary>
[XmlRootAttribute("Invitation")]
public class InvitationConfig : ScriptableObject {

    [XmlAttribute("LevelLimit")]
    public int LevelLimit;
    [XmlAttribute("ScriptName")]
    public string ScriptName;
    [XmlElementAttribute("List")]
    public List<InvitationSet> list = new List<InvitationSet>();
}
[System.Serializable]
[XmlRootAttribute("List")]
public class InvitationSet
{
    [XmlAttribute("Index")]
    public int Index;
    /// <summary>
    /// ScriptIdx is read as text while ScriptEnum is numeric, so the two are not interchangeable.
    /// </summary>
    [XmlAttribute("ScriptIdx")]
    public string ScriptIdx;
    [XmlAttribute("ScriptEnum")]
    public int ScriptEnum;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlElementAttribute("Queue")]
    public List<InvitationQueue> queue = new List<InvitationQueue>();
}

[System.Serializable]
[XmlRootAttribute("Queue")]
public class InvitationQueue
{
    [XmlAttribute("Idx")]
    public int Idx;
    [XmlAttribute("ScriptPara")]
    public int ScriptPara;
    [XmlAttribute("FinalValue")]
    public int FinalValue;
    [XmlAttribute("StringID")]
    public int StringID;
    /// <summary>
    /// Rewards reuse the arena reward type.
    /// </summary>
    [XmlElementAttribute("Reward")]
    public List<ArenaReward> rewardList = new List<ArenaReward>();
}
