/*
 * Subclass of VoiceBaseSDK that adds no members and inherits everything unchanged.
 */
using UnityEngine;

public class MYVoiceSDK : VoiceBaseSDK
{
}
