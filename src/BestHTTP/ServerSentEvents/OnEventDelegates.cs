/*
 * Callback signatures for an EventSource: state changes with old and new state, a bool-returning
 * retry hook, general notices, messages, error text and events.
 */
namespace BestHTTP.ServerSentEvents
{
    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);

    public delegate bool OnRetryDelegate(EventSource eventSource);

    public delegate void OnGeneralEventDelegate(EventSource eventSource);
    
    public delegate void OnMessageDelegate(EventSource eventSource, Message message);
    public delegate void OnErrorDelegate(EventSource eventSource, string error);

    public delegate void OnEventDelegate(EventSource eventSource, Message message);
}
