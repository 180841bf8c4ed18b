using Google.ProtocolBuffers;

/// <summary>
/// The crystal dial page of the recharge activity window. Only the dial's result is in this build.
/// </summary>
public class UICrystalDial : UIWindow
{
    /// <summary>
    /// What the last turn of the dial gave, for the page to show; null before any.
    /// </summary>
    public static MSGS2C_MISC_CRYSTALDIAL_RESULT RewardMsg;
}
