using UnityEngine;

/// <summary>
/// The batch window (UIManager.ShowBatch): the player types how many of a stack to use (type 1)
/// or to split off (type 2); OK sends it.
/// </summary>
public class UIBatchGoods : UIWindow
{
    Item_Good item;
    UIInput input;

    public override void InitUI()
    {
        base.InitUI();
        item = transform.FindChild("Item_Good").GetComponent<Item_Good>();
        input = transform.FindChild("iNum").GetComponent<UIInput>();
    }

    public override void Show()
    {
        base.Show();
        UIManager ui = UnitySingleton<UIManager>.Instance;
        item.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(ui.batchGoodIndex), ui.batchNum, false);
        input.value = "1";
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_OK":
                UIManager ui = UnitySingleton<UIManager>.Instance;
                int num;
                // A split leaves at least one in the stack; a use takes at most the stack.
                int max = ui.batchType == 2 ? ui.batchNum - 1 : ui.batchNum;
                if (!int.TryParse(input.value, out num) || num < 1 || num > max)
                    return;
                Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
                if (ui.batchType == 2)
                    player.TrySpitGoods(ui.batchGoodsID, num);
                else
                {
                    Goods goods = player.GetGoods(ui.batchGoodsID);
                    if (goods != null)
                        player.UseGoods(goods, num);
                }
                Hide();
                break;
        }
    }
}
