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
      if (UITitleSystem.NewTitleList.Count != 0)
      {
         for (int i = 0; i < UITitleSystem.NewTitleList.Count; i++)
          {
              if (UITitleSystem.NewTitleList[i] == titleID)
              {
                  // Only switched on, never off, so a reused entry keeps its red dot.
                  transform.FindChild("Red_Tip").gameObject.SetActive(true);
                  break;
              }
          }
      }
      transform.FindChild("LabName").GetComponent<UILabel>().text = MyColor.GetColor(info.NameIndex, (EMyColor)info.Quality);

      // UseTime 0 means no expiry; otherwise it is compared in seconds against the millisecond
      // server clock.
      bool bTimeOut = info.UseTime != 0 && info.UseTime < (int)(Global.ServerTime / 1000);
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
