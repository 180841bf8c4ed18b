using UnityEngine;

/// <summary>
/// One server of the server list in UIServerList's lower grid: its name and state sprite, and a
/// toggle that is on while it is the chosen one. The item is named "MinServer" and the server id,
/// the name UIServerList.Onclick reads when it is clicked.
/// </summary>
public class Item_MinServer : MonoBehaviour
{
    /// <summary>
    /// Shows the server of that id from LoginInfo.ServerList.
    /// </summary>
    public void SetData(int zoneid)
    {
        gameObject.name = "MinServer" + zoneid;
        ServerInfo info = LoginInfo.GetServerInfo(zoneid);
        if (info != null)
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = info.szName;
            transform.FindChild("sprState").GetComponent<UISprite>().spriteName = Helper.GetServerStateSprite(info.state);
        }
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
