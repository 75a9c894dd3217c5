/*
 * Pluggable SignalR authentication: StartAuthentication begins the work, its outcome arrives
 * through the success or failure event, and PrepareRequest can alter each outgoing request by
 * type.
 */
namespace BestHTTP.SignalR.Authentication
{
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);

    public interface IAuthenticationProvider
    {
        bool IsPreAuthRequired { get; }

        event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;
        event OnAuthenticationFailedDelegate OnAuthenticationFailed;

        void StartAuthentication();

        void PrepareRequest(HTTPRequest request, RequestTypes type);
    }
}
