/// <summary>
/// The value of a switch setting (LocalSetting.GetOnlineSetting).
/// </summary>
public enum EOnOffState
{
    OFF = 0,
    ON = 1,
}
