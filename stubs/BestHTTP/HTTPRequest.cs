// Stand-in for BestHTTP's HTTP client types (BestHTTP.HTTPRequest, HTTPResponse) that the game's request
// handlers and delegates name; no built file sends a request, so none is made.
using System.Text;

namespace BestHTTP
{
    public class HTTPRequest { }

    public class HTTPResponse
    {
        public int StatusCode { get; }
        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
        public byte[] Data { get; }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
    }

    /// <summary>Named by HTTPDelegates.cs; this stand-in keeps no connections of its own.</summary>
    internal class ConnectionBase { }
}
