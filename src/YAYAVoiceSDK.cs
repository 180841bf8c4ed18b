using UnityEngine;

/// <summary>
/// SDK subclass with no overrides, so it behaves exactly like VoiceBaseSDK.
/// </summary>
public class YAYAVoiceSDK : VoiceBaseSDK
{

}
