using UnityEngine;

/// <summary>
/// Marks a model shown in a window (a mount in UIRideSystem), whose animation runs in the
/// interface. Nothing is drawn or animated in this build, so it holds nothing.
/// </summary>
public class UIAnimator : MonoBehaviour
{
}
