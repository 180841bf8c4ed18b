using System.Collections.Generic;

/// <summary>
/// The game's start stage: listeners added for a stage run when the stage is set, with the
/// values passed to SetState.
/// </summary>
public static class AppState
{
    public delegate void StateHandler(params object[] info);

    private static readonly Dictionary<EAppState, StateHandler> listeners = new Dictionary<EAppState, StateHandler>();

    public static EAppState CurState { get; private set; }

    public static void AddListener(StateHandler handler, EAppState state)
    {
        StateHandler current;
        listeners.TryGetValue(state, out current);
        listeners[state] = current + handler;
    }

    public static void SetState(EAppState state, params object[] info)
    {
        CurState = state;
        StateHandler handler;
        if (listeners.TryGetValue(state, out handler) && handler != null)
            handler(info);
    }
}
