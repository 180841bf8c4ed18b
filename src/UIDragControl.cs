using UnityEngine;

/// <summary>
/// A panel that the player drags (the boss reward list of UIBossRewardResult).
/// </summary>
public class UIDragControl : MonoBehaviour
{
}
