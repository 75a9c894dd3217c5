/*
 * Transports a SignalR connection can use: WebSocket, server-sent events, long polling.
 */
namespace BestHTTP.SignalR
{
    public enum TransportTypes
    {
        WebSocket,
        ServerSentEvents,
        LongPoll
    }
}
