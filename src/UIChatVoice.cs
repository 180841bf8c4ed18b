using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; it only lets the voice chat UI be attached as a component on a GameObject.
/// </summary>
public class UIChatVoice : MonoBehaviour
{
}
