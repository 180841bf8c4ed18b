using UnityEngine;

/// <summary>
/// One element of a goods tip that can be clicked; _OnClickBRTip passes the one clicked.
/// </summary>
public class GoodsTip_BR : MonoBehaviour
{
}
