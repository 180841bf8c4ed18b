/// <summary>
/// A handler with no arguments. The second delegate passes the item that was clicked.
/// </summary>
public delegate void _Event();

//2014/10/25 左下角消息回调事件Text强化评语
public delegate void _Event_OnClick(Item_Good item);
