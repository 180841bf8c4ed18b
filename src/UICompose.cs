/*
 * UIWindow subclass whose put-in, put-out, page-change and refresh methods have empty bodies.
 */
using UnityEngine;

public class UICompose : UIWindow {

	public void PutInGoods(Goods goods,int item_Index)
	{
	}

	public void PutOutGoods(int item_Index)
	{
	}

	public void PageChange()
	{
	}

	public void UpDataUI()
	{
	}
}
