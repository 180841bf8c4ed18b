using UnityEngine;

/// <summary>
/// The game's shorthand on GameObject.
/// </summary>
public static class GameObjectExtension
{
    /// <summary>
    /// The object's T, added to it first if it has none.
    /// </summary>
    public static T TryGetComponent<T>(this GameObject obj) where T : Component
    {
        return Helper.TryGetComponent<T>(obj);
    }
}
