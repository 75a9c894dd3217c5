/*
 * Callback signatures for hub methods: the server invoking a client method, as a raw message or as
 * a name with arguments, and the result, failure or progress answering a message the client sent.
 */
namespace BestHTTP.SignalR.Hubs
{
    public delegate void OnMethodCallCallbackDelegate(Hub hub, BestHTTP.SignalR.Messages.MethodCallMessage methodCall);

    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);
    public delegate void OnMethodResultDelegate(Hub hub, BestHTTP.SignalR.Messages.ClientMessage originalMessage, BestHTTP.SignalR.Messages.ResultMessage result);
    public delegate void OnMethodFailedDelegate(Hub hub, BestHTTP.SignalR.Messages.ClientMessage originalMessage, BestHTTP.SignalR.Messages.FailureMessage error);
    public delegate void OnMethodProgressDelegate(Hub hub, BestHTTP.SignalR.Messages.ClientMessage originialMessage, BestHTTP.SignalR.Messages.ProgressMessage progress);
}
