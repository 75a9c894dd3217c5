// Stand-in for BestHTTP's HTTP client (BestHTTP.HTTPRequest, HTTPResponse): a real request through HttpClient;
// the callback runs on the engine's main thread at the start of a frame, with a null response when no reply
// came (the request's Exception says why).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BestHTTP
{
    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient();

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
        }

        public Uri Uri { get; }
        public HTTPMethods MethodType { get; set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        /// <summary>The body sent with the request.</summary>
        public byte[] RawData { get; set; }
        public HTTPResponse Response { get; private set; }
        public Exception Exception { get; private set; }

        public HTTPRequest Send()
        {
            MainThread.Ensure();
            var message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
            if (RawData != null) message.Content = new ByteArrayContent(RawData);
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                Exception error = null;
                try
                {
                    using (var reply = await client.SendAsync(message))
                        response = new HTTPResponse((int)reply.StatusCode, reply.ReasonPhrase, await reply.Content.ReadAsByteArrayAsync());
                }
                catch (Exception e) { error = e; }
                MainThread.Post(() =>
                {
                    Response = response;
                    Exception = error;
                    Callback?.Invoke(this, response);
                });
            });
            return this;
        }
    }

    public class HTTPResponse
    {
        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message;
            Data = data;
        }

        public int StatusCode { get; }
        public string Message { get; }
        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
        public byte[] Data { get; }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
    }

    /// <summary>Named by HTTPDelegates.cs; this stand-in keeps no connections of its own.</summary>
    internal class ConnectionBase { }
}
