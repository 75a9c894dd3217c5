/*
 * Socket.IO error codes numbered from 0, so User has value 5.
 */
namespace BestHTTP.SocketIO
{
    public enum SocketIOErrors
    {
        UnknownTransport = 0,
        UnknownSid,
        BadHandshakeMethod,
        BadRequest,
        Internal,
        User
    }
}
