using UnityEngine;

/// <summary>
/// Window with no behaviour of its own.
/// </summary>
public class UIAdvanceLevel : UIWindow {

}
