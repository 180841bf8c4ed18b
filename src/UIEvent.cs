using System.Collections.Generic;

/// <summary>
/// A window's events, by the window's id: the window registers a handler for each event
/// (InitEvent); anyone asks for an event (UpdateEvent), even before the window is made; the window
/// runs the events asked for in its Update (DoEvent), in the order asked, each once however often
/// it was asked.
/// </summary>
public static class UIEvent
{
    static readonly Dictionary<UI_ID_NAME, Dictionary<int, VoidHandler>> handlers = new Dictionary<UI_ID_NAME, Dictionary<int, VoidHandler>>();
    static readonly Dictionary<UI_ID_NAME, List<int>> asked = new Dictionary<UI_ID_NAME, List<int>>();

    /// <summary>
    /// Sets the handler of that event of the window (replacing one registered before).
    /// </summary>
    public static void InitEvent(UI_ID_NAME uiID, int eventID, VoidHandler handler)
    {
        Dictionary<int, VoidHandler> list;
        if (!handlers.TryGetValue(uiID, out list))
        {
            list = new Dictionary<int, VoidHandler>();
            handlers[uiID] = list;
        }
        list[eventID] = handler;
    }

    /// <summary>
    /// Asks for that event of the window; it runs at the window's next DoEvent.
    /// </summary>
    public static void UpdateEvent(UI_ID_NAME uiID, int eventID)
    {
        List<int> list;
        if (!asked.TryGetValue(uiID, out list))
        {
            list = new List<int>();
            asked[uiID] = list;
        }
        if (!list.Contains(eventID))
            list.Add(eventID);
    }

    /// <summary>
    /// Runs the window's events asked for so far; those asked while they run wait for the next
    /// DoEvent. An event with no handler is dropped.
    /// </summary>
    public static void DoEvent(UI_ID_NAME uiID)
    {
        List<int> list;
        if (!asked.TryGetValue(uiID, out list) || list.Count == 0)
            return;
        int[] events = list.ToArray();
        list.Clear();
        Dictionary<int, VoidHandler> registered;
        handlers.TryGetValue(uiID, out registered);
        for (int i = 0; i < events.Length; i++)
        {
            VoidHandler handler;
            if (registered != null && registered.TryGetValue(events[i], out handler) && handler != null)
                handler();
        }
    }

    /// <summary>
    /// Drops the window's events asked for and not run yet.
    /// </summary>
    public static void ClearEvent(UI_ID_NAME uiID)
    {
        List<int> list;
        if (asked.TryGetValue(uiID, out list))
            list.Clear();
    }
}
