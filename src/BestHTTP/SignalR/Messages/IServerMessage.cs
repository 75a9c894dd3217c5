/*
 * A message parsed from server data exposes its type; hub messages add an invocation id.
 */
namespace BestHTTP.SignalR.Messages
{
    public interface IServerMessage
    {
        MessageTypes Type { get; }

        void Parse(object data);
    }

    public interface IHubMessage
    {
        ulong InvocationId { get; }
    }
}
