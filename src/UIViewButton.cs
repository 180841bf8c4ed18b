using UnityEngine;

/// <summary>
/// A view button (StreamingAssets/View, UIManager.LoadView) on a part the window clones, such as a
/// list's item: when clicked, calls method (by default _OnClick) on the nearest component above
/// it that has it, as a UIButton part does. It stays a component of each clone, so a clone makes
/// the same call with its own name, where a UIButton's onClick callbacks are not copied.
/// </summary>
public class UIViewButton : MonoBehaviour
{
    public string method = "_OnClick";

    void OnClick()
    {
        UIManager.CallUp(gameObject, method);
    }
}
