using UnityEngine;

/// <summary>
/// One group of the server list (a key of LoginInfo.ServerList) in UIServerList's upper grid.
/// The item is named "MaxServer" and the group, the name UIServerList.Onclick reads when it is
/// clicked.
/// </summary>
public class Item_MaxServer : MonoBehaviour
{
    /// <summary>
    /// Shows the group.
    /// </summary>
    public void SetData(int key)
    {
        gameObject.name = "MaxServer" + key;
        transform.FindChild("Label").GetComponent<UILabel>().text = key.ToString();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        UIServerList list = GetComponentInParent<UIServerList>();
        if (list != null)
            list.Onclick(gameObject.name);
    }
}
