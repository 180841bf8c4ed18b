using UnityEngine;

/// <summary>
/// Empty component placeholder for voice state; it holds no data.
/// </summary>
public class VoiceState : MonoBehaviour
{

}
