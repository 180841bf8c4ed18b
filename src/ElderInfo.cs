/// <summary>
/// One elder (a chapter of the story) from the elder table: its id, texts, icon, model and the
/// number of quests in its chapter.
/// </summary>
public class ElderInfo
{
    public uint ElderID;
    /// <summary>
    /// String ids of the elder's name and of the name of its chapter's map.
    /// </summary>
    public int ElderNameIndex;
    public int ElderMapNameIndex;
    /// <summary>
    /// Sprite of the elder's icon.
    /// </summary>
    public string BIconName = string.Empty;
    public int ModelID;
    public int QuestNum;
}
