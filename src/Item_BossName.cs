using UnityEngine;

public class Item_BossName : MonoBehaviour
{
    UILabel labName;
    GameObject objBG;
    bool bInit = false;
    int myActiveID = -1;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("_Label").GetComponent<UILabel>();
        objBG = transform.FindChild("Background").gameObject;
    }

    public int GetAcitveID()
    {
        return myActiveID;
    }

    /// <summary>
    /// Shows the slot and keeps the activity ID, which GetAcitveID later returns.
    /// </summary>
    public void SetData(int aID,int strID)
    {
        InitComponent();
        gameObject.SetActive(true);
        objBG.SetActive(true);
        myActiveID = aID;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(strID);
    }

    /// <summary>
    /// Hides the slot, while the last activity ID is kept.
    /// </summary>
    public void ShowEmpty()
    {
        InitComponent();
        gameObject.SetActive(false);
        objBG.SetActive(false);
        labName.text = string.Empty;
    }

    /// <summary>
    /// Horizontal drag is added up in DragX while canMove is true, and OnDragStart sets it back to
    /// true.
    /// </summary>
    bool canMove = true;
    private float DragX;
    /// <summary>
    /// 是否移动
    /// </summary>
    private bool IsDrag = false;

    /// <summary>
    /// 开始拖拽
    /// </summary>
    public void OnDragStart()
    {
        IsDrag = true;
        canMove = true;
    }

    /// <summary>
    /// 拖动
    /// </summary>
    public void OnDrag(Vector2 detail)
    {
        if (canMove)
            DragX += detail.x;
    }

    void OnPress(bool isPressed)
    {
    }
}
