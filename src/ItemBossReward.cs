using UnityEngine;

/// <summary>
/// Reward entry with no behaviour of its own.
/// </summary>
public class ItemBossReward : UIController
{

}
