using UnityEngine;

/// <summary>
/// A character in the world: the base of the player.
/// </summary>
public class Role : MonoBehaviour
{
    public uint ID;
    public string DisName = string.Empty;
    public byte byLevel;
}
