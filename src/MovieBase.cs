using UnityEngine;

/// <summary>
/// Plays the intro movie and calls back when it ends.
/// </summary>
public abstract class MovieBase : MonoBehaviour
{
    public abstract void Play(VoidHandler onEnd);
}
