using UnityEngine;

/// <summary>
/// A character in the world: the base of the player.
/// </summary>
public class Role : MonoBehaviour
{
    public uint ID;
    public string DisName = string.Empty;
    public byte byLevel;

    /// <summary>
    /// Where the character stands in the world.
    /// </summary>
    public Vector3 GetPosition()
    {
        return transform.position;
    }
}

namespace Games.Role { }
