using UnityEngine;

/// <summary>
/// Base of the game's controllers: a panel whose prefab wired its named buttons to
/// OnUIEvent(name, event). UIManager's view wiring calls it for a button part whose method is
/// OnUIEvent.
/// </summary>
public class UIController : MonoBehaviour
{
    /// <summary>
    /// The part of that name had that event (a button's click).
    /// </summary>
    public virtual void OnUIEvent(string name, EUIEvent envent)
    {
    }
}
