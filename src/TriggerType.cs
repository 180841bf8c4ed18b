public enum TriggerType
{
    /// <summary>
    /// Zero is the no-trigger value, so a default-initialised field reads as TRIGGER_NULL.
    /// </summary>
    TRIGGER_NULL = 0,
    TRIGGER_NPCTALK,     //NPC对话 
    TRIGGER_PEACE,       //和平模式
    TRIGGER_FIGHT,       //战斗模式
}
