using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs queued coroutines one at a time. A queued routine must call Done() when it finishes,
/// otherwise the queue never advances.
/// </summary>
public class CoroutineManager : UnitySingleton<CoroutineManager>, IManager {

    private Queue<IEnumerator> iEnumerators = new Queue<IEnumerator>();
    private bool CanNext = true;
    /// <summary>
    /// 协程初始化
    /// </summary>
    /// <returns></returns>

    public bool Init()
    {

        return true;
    }

    /// <summary>
    /// 获取迭代器 添加到队尾
    /// </summary>
    /// <param name="iEnumerator"></param>
    public void MyStart(IEnumerator iEnumerator)
    {
        iEnumerators.Enqueue(iEnumerator);
        if (CanNext)
        {
            DoNext();
        }
    }

    /// <summary>
    /// Clears CanNext before starting the routine, because a routine that calls Done()
    /// synchronously needs to re-enable the queue.
    /// </summary>
    private void DoNext()
    {
        if (iEnumerators.Count > 0)
        {
            CanNext = false;
            StartCoroutine(iEnumerators.Dequeue());
        }
    }

    /// <summary>
    /// Picks up items queued after Done() was called while the queue was empty.
    /// </summary>
    void FixedUpdate()
    {
        if (CanNext)
        {
            DoNext();
        }
    }

    public void Done()
    {
        CanNext = true;
    }
}
