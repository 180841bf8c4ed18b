using UnityEngine;

/// <summary>
/// SoundManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class SoundManager : UnitySingleton<SoundManager>
{

    /// <summary>
    /// Plays that sound even when one is playing (loop: over and over). There is no sound output
    /// in this build, so nothing plays.
    /// </summary>
    public void PlaySoundForce(int soundID, bool loop)
    {
    }

    /// <summary>
    /// Plays that sound (loop: over and over). There is no sound output in this build, so nothing
    /// plays.
    /// </summary>
    public void PlaySound(int soundID, bool loop = false)
    {
    }
}
