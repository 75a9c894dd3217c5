// Stand-in for the BestHTTP types that the Server-Sent Events, SignalR and WebSocket fragments
// (src/BestHTTP) name in their delegates and interfaces. The game calls none of them: each is an empty type.
namespace BestHTTP.ServerSentEvents
{
    public class EventSource { }
    public class Message { }
}

namespace BestHTTP.SignalR
{
    public class Connection { }
    public class NegotiationData { }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub { }
}

namespace BestHTTP.SignalR.Messages
{
    public class ClientMessage { }
    public class MethodCallMessage { }
    public class ResultMessage { }
    public class FailureMessage { }
    public class ProgressMessage { }
}

namespace BestHTTP.SignalR.Transports
{
    public class TransportBase { }
    public enum TransportStates { }
}

namespace BestHTTP.WebSocket
{
    public class WebSocket { }
}

namespace BestHTTP.WebSocket.Frames
{
    public class WebSocketFrameReader { }
    public enum WebSocketFrameTypes { }
}
