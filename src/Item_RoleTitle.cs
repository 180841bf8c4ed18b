using UnityEngine;

/// <summary>
/// 称号物品
/// </summary>
public class Item_RoleTitle : MonoBehaviour
{
  public void SetData(RoleTitleInfo info)
  {
      gameObject.SetActive(true);
      titleID = info.TitleID;
      gameObject.name = "Item_RTitle_" + titleID;
      // On for a new title, off otherwise, so a reused entry drops the dot of its last title.
      transform.FindChild("Red_Tip").gameObject.SetActive(UITitleSystem.NewTitleList.Contains(titleID));
      transform.FindChild("LabName").GetComponent<UILabel>().text = MyColor.GetColor(info.NameIndex, (EMyColor)info.Quality);

      // UseTime 0 means no expiry; otherwise it is compared in seconds against the millisecond
      // server clock.
      bool bTimeOut = info.UseTime != 0 && info.UseTime <= (int)(Global.ServerTime / 1000);
      transform.FindChild("LabName").GetComponent<UILabel>().color = (info.IsActivation != 1 || bTimeOut) ? Color.gray : Color.white;

      if (info.IsActivation != 1)
      {  //未激活
          transform.FindChild("sprIcon").gameObject.SetActive(true);
      }
      else
      {//激活 背景是否灰 判断 时间  背景是否显示 取决于是否过期
          // For active titles the icon appears only once the title has expired.
          transform.FindChild("sprIcon").gameObject.SetActive(bTimeOut);
      }
  }

  private int titleID;
}
