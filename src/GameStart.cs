using UnityEngine;

/// <summary>
/// The start scene's one component: starts the game and shows the start window.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        gameObject.AddComponent<App>().Init();
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIStart);
    }
}
