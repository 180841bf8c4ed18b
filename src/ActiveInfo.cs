using System;
using System.Xml.Serialization;

/// <summary>
/// One activity of the activity table. The fields without XML attributes are not read from the
/// file: ActiveManager sets them as it checks the activity's time slots.
/// </summary>
[XmlRoot("Active")]
public class ActiveInfo
{
    [XmlAttribute("ID")]
    public int ID;
    /// <summary>
    /// Kind of special handling the activity gets; 0 for none.
    /// </summary>
    [XmlAttribute("SpecialType")]
    public int SpecialType;
    /// <summary>
    /// Player level the activity needs.
    /// </summary>
    [XmlAttribute("LevelLimit")]
    public int LevelLimit;
    /// <summary>
    /// App config function id that can close the activity; 0 for none.
    /// </summary>
    [XmlAttribute("AppFID")]
    public int AppFID;
    /// <summary>
    /// Seconds the activity runs from each start time.
    /// </summary>
    [XmlAttribute("LastTime")]
    public int LastTime;
    /// <summary>
    /// Times a day it can be done; -1 for unlimited.
    /// </summary>
    [XmlAttribute("MaxCount")]
    public int MaxCount;
    /// <summary>
    /// Name of the player's script value counting the times done today.
    /// </summary>
    [XmlAttribute("Script")]
    public string Script = string.Empty;
    /// <summary>
    /// VIP privilege that adds times; 0 for none.
    /// </summary>
    [XmlAttribute("VipIndex")]
    public int VipIndex;
    /// <summary>
    /// 1: listed among the day's activities.
    /// </summary>
    [XmlAttribute("ShowInDay")]
    public int ShowInDay;
    /// <summary>
    /// 1: shown at the bottom of the main screen while running.
    /// </summary>
    [XmlAttribute("ShowInBottomRight")]
    public int ShowInBottomRight;
    /// <summary>
    /// ActiveRedTip: which red-dot check the activity has.
    /// </summary>
    [XmlAttribute("RedTipType")]
    public int RedTipType;
    /// <summary>
    /// Start times; none means open all day.
    /// </summary>
    [XmlElement("time")]
    public ActiveTime time = new ActiveTime();

    /// <summary>
    /// -1 not shown, 0 level too low, 1 not today or over, 2 later today, 3 within ten minutes of
    /// its start, 4 running.
    /// </summary>
    [XmlIgnore]
    public int ActiveState = -1;
    /// <summary>
    /// IsTips of the time slot that set the state.
    /// </summary>
    [XmlIgnore]
    public int ActiveSpcial;
    [XmlIgnore]
    public bool isOpenOneDay;
    [XmlIgnore]
    public DateTime nextActiveTime;
    [XmlIgnore]
    public DateTime ActiveEndTime;

    /// <summary>
    /// Called each time the state is worked out. The activity's own button belongs to its window,
    /// which this build does not hold, so there is no button to set.
    /// </summary>
    public void TrySetBtnState()
    {
    }
}
