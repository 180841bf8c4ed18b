using System;
using UnityEngine;

#region 默认
/// <summary>
/// A no-op implementation of INotification in which every operation does nothing.
/// </summary>
class DefaultNotification : IDisposable, INotification
{
    public void Register(int id, string name, string title, string content, DateTime triggerTime, bool repeat)
    {
    }

    public void Unregister(int id)
    {
    }
	
	public void ClearAll()
	{
	}
	
	public void Dispose(){
	}
}
#endregion
