using UnityEngine;

/// <summary>
/// The equipment window's upgrade tab. Upgrading, its goods and its data are not in this build:
/// the tab shows and hides, and there is nothing to upgrade.
/// </summary>
public class UIUpgrade : MonoBehaviour
{
    /// <summary>
    /// Set by CheckUpgrade while some equipment can be upgraded.
    /// </summary>
    public static bool RedTip = false;

    /// <summary>
    /// Checks whether some equipment can be upgraded. The upgrade costs are not in this build,
    /// so none can.
    /// </summary>
    public static void CheckUpgrade()
    {
        RedTip = false;
    }

    /// <summary>
    /// The goods the server last said can be upgraded.
    /// </summary>
    MSGS2C_UPGRADEINFO upgradeInfo;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes the goods the server says can be upgraded.
    /// </summary>
    public void ShowUpgradeGoods(MSGS2C_UPGRADEINFO msg)
    {
        upgradeInfo = msg;
    }

    /// <summary>
    /// Shows how the last upgrade went. The upgrade's result is not in this build, so there is
    /// nothing to show.
    /// </summary>
    public void ShowResult()
    {
    }
}
