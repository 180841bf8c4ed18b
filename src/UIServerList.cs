using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Server picker: the upper grid shows one entry per key of LoginInfo.ServerList, and the lower
/// grid shows the servers of the chosen group, the player's own servers or the recommended ones.
/// </summary>
public class UIServerList : MonoBehaviour
{
    private bool bInit = false;

    //预设物
    private GameObject item_maxServer = null;
    private GameObject item_minServer = null;
    private UIGrid grid_max = null;
    private UIGrid grid_min = null;
    

    private int curMaxServer = 0;
    private int curMinServer = 0;
    

    /// <summary>
    /// Item views are pooled. Lists only grow, and unused entries are hidden rather than destroyed.
    /// </summary>
    List<ServerInfo> myServer = new List<ServerInfo>();
    List<ServerInfo> recommendServer = new List<ServerInfo>();


    List<Item_MaxServer> showMax = new List<Item_MaxServer>();
    List<Item_MinServer> showMin = new List<Item_MinServer>();

    

    void Init()
    {
        if (bInit)
            return;

        bInit = true;

        item_maxServer = transform.FindChild("Item_MaxServer").gameObject;
        item_minServer = transform.FindChild("Item_MinServer").gameObject;
        grid_max = transform.FindChild("Panel_MaxServer/Grid").GetComponent<UIGrid>();
        grid_min = transform.FindChild("Panel_MinServer/Grid").GetComponent<UIGrid>();

    }
   
  

    //显示服务器列表
    public void ShowServer()
    {
        Init();

        // The last-server entry is filled only when one exists; otherwise it keeps whatever text
        // it had before.
        if(LoginInfo.CheckLastServer() != null)
        {
            transform.FindChild("Item_LastServer/Label").GetComponent<UILabel>().text = LoginInfo.CheckLastServer().szName;
            transform.FindChild("Item_LastServer/sprState").GetComponent<UISprite>().spriteName = Helper.GetServerStateSprite(LoginInfo.CheckLastServer().state);
        }

        SetMaxServer();
        ShowMyServer();

        // Runs after the lists are rebuilt so that no lower-grid toggle stays checked from an
        // earlier visit.
        CancelCheck();

        gameObject.SetActive(true);
    }

    //显示默认服务器(已登录过的服务器)
    public void ShowMyServer()
    {
        transform.FindChild("Server/MyServer").GetComponent<UIToggle>().value = true;

        ServerInfo info = LoginInfo.CheckLastServer();
        if (info != null)
        {
            LoginInfo.SetChoseServerInfo(info.zoneid, info.state, info.gametype, info.szName);            
        }
        info = null;

        //数量大于0 显示
        myServer.Clear();
        // Rebuilt on every call, so changes to userNum show up the next time it is opened.
        foreach(int k in LoginInfo.ServerList.Keys)
        {
            for(int i=0; i< LoginInfo.ServerList[k].Count;i ++)
            {
                if(LoginInfo.ServerList[k][i].userNum > 0)
                    myServer.Add(LoginInfo.ServerList[k][i]);
            }
        }

        SetMinServer(myServer);
    }

    //显示推荐服务器

    public void ShowRecommendServer()
    {
        ServerInfo info = LoginInfo.CheckLastServer();
        if (info != null)
        {
            LoginInfo.SetChoseServerInfo(info.zoneid, info.state, info.gametype, info.szName);           
        }
        info = null;
        if (recommendServer.Count != 0)
        {
            SetMinServer(recommendServer);
            return;
        }
        foreach (int key in LoginInfo.ServerList.Keys)
        {
           
            for (int i = 0; i < LoginInfo.ServerList[key].Count; i++)
            {
                if (LoginInfo.ServerList[key][i].mark == 2)
                    recommendServer.Add(LoginInfo.ServerList[key][i]);
            }
        }


        SetMinServer(recommendServer);
    }

    //设置最大服里面的预设物  显示有多少个服务器
    public void SetMaxServer()
    {
        //首先全部隐藏
        for(int i=0;i<showMax.Count;i ++)
        {
            showMax[i].Hide();
        }

        //然后再生成对应的空间
        for(int i = showMax.Count ;i < LoginInfo.ServerList.Count;i ++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(item_maxServer);
            obj.transform.parent = grid_max.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            showMax.Add(obj.transform.GetComponent<Item_MaxServer>());
        }

        //根据List 将数据显示
        int index = 0;
        // Shown in dictionary key order, one view per key; index stays within showMax because the
        // loop above sized it to the key count.
        foreach (int key in LoginInfo.ServerList.Keys)
        {
            showMax[index].SetData(key);
            index++;
        }
        grid_max.repositionNow = true;
       
      
        

    }

    //设置最小服里面的预设物  显示多个服务器
     public void SetMinServer(List<ServerInfo> list)
     {
         //每次更信息的时候  先把上次选择的值清空
         transform.FindChild("Item_LastServer").GetComponent<UIToggle>().value = true;
         //首先全部隐藏
         for (int i = 0; i < showMin.Count; i++)
         {
             showMin[i].Hide();
         }

         for (int i = 0; i < list.Count; i ++)
         {
             //判断已经生成的预制体数量
             if (showMin.Count < i+1)
             {
                 GameObject obj = (GameObject)GameObject.Instantiate(item_minServer);
                 obj.transform.parent = grid_min.transform;
                 obj.transform.localPosition = Vector3.zero;
                 obj.transform.localScale = Vector3.one;
                 showMin.Add(obj.transform.GetComponent<Item_MinServer>());
             }                 
             showMin[i].SetData(list[i].zoneid);
         }

         grid_min.repositionNow = true;
     }
   


    //根据名字判断按钮类型

    public void Onclick(string name)
    {
        //如果是最大服务器的点击

        if(name.IndexOf("MaxServer")!=-1)
        {
            int value = int.Parse(name.Replace("MaxServer", string.Empty));
            curMaxServer = value;
            if(LoginInfo.ServerList.ContainsKey(curMaxServer))
            {
                // Choosing a group resets the chosen server to the last one used, not to a server
                // in that group.
                SetMinServer(LoginInfo.ServerList[curMaxServer]);
                ServerInfo info = LoginInfo.CheckLastServer();
                if (info != null)
                {
                    LoginInfo.SetChoseServerInfo(info.zoneid, info.state, info.gametype, info.szName);
                }
                info = null;
            }
           
             CancelCheck();
        }

        //如果是最小服里面的预设输

        if (name.IndexOf("MinServer") != -1)
        {
            int value = int.Parse(name.Replace("MinServer", string.Empty));
            curMinServer = value;           
            ServerInfo info = LoginInfo.GetServerInfo(curMinServer);
            if (info != null)
            {
                // Keeps the group in step with the chosen server, so EnterServer gets a matching
                // pair.
                curMaxServer = info.zoneindex;
                LoginInfo.SetChoseServerInfo(info.zoneid, info.state, info.gametype, info.szName);               
            }
            info = null;
        }

        //如果是点击的最后登录过的服务器

        if(name.IndexOf("Item_LastServer") != -1)
        {
           ServerInfo info = LoginInfo.CheckLastServer();
            if (info != null)
            {
                curMinServer = info.zoneid;
                curMaxServer = info.zoneindex;

                LoginInfo.SetChoseServerInfo(info.zoneid, info.state, info.gametype, info.szName);
            }
            info = null;

        }
    }

    /// <summary>
    /// Sends whatever LoginInfo currently holds as chosen, so at least one selection path above
    /// must have run first.
    /// </summary>
    public void EnterServer()
    {

        //显示等待界面 2015.5.5
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);

        SelectServerQuestCmd cmd = new SelectServerQuestCmd();
        cmd.accid = LoginInfo.Accid;
        cmd.gametype = LoginInfo.CurChoseServerType;
        cmd.zoneid = LoginInfo.CurChoseServerId;
        cmd.zoneindex = LoginInfo.CurChoseMaxServerID;
        cmd.nettype = LoginInfo.NetType;        
        UnitySingleton<NetManager>.Instance.SendSelectServerQuestCmd(cmd);
        
    }

    //返回登录界面
    //选区特死 需要返回 直接显示快速登录
    public void Back()
    {        
        UnitySingleton<UIManager>.Instance.GetUILoginCtrl().ShowLogin_Fast();
    }

    void CancelCheck()
    {
        for (int i = 0; i < showMin.Count; i++)
        {
            showMin[i].GetComponent<UIToggle>().Set(false);
        }
    }

    public void Hide()
    {
        transform.FindChild("Server/MyServer").GetComponent<UIToggle>().value = true;
        gameObject.SetActive(false);
    }
}
