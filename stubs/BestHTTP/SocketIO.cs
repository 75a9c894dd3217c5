// Stand-in for BestHTTP's Socket.IO client (BestHTTP.SocketIO: SocketManager, Socket, Packet, SocketOptions,
// SocketIOEventTypes) over a plain WebSocket (ClientWebSocket) to the manager's Uri (http -> ws, https -> wss).
// Each message either way is one text frame holding the JSON array ["eventName", data...]. A received event's
// handlers get one argument per data item: an object as Dictionary<string, object>, an array as List<object>,
// numbers as long or double, strings, bools, null. "connect" is raised when the WebSocket opens, "disconnect"
// when the server closes it normally, "error" (with its message) when it fails. All handlers run on the engine's
// main thread at the start of a frame; none run after Close().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP.SocketIO.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BestHTTP.SocketIO
{
    /// <summary>
    /// Only Error is defined in this stub; BestHTTP's SocketIOEventTypes also has Connect,
    /// Disconnect, Event, Ack and other members.
    /// </summary>
    public enum SocketIOEventTypes { Error }

    /// <summary>
    /// Only AutoConnect exists in this stub, and it never reconnects by itself: after a disconnect
    /// or error, a new connection opens only when Open is called again. BestHTTP's SocketOptions
    /// also carries reconnection and timeout settings, and its manager reconnects on its own by
    /// default.
    /// </summary>
    public sealed class SocketOptions
    {
        /// <summary>When true, the manager opens its connection as soon as it is made.</summary>
        public bool AutoConnect = true;
    }

    /// <summary>
    /// In this stub a packet carries only the event name, so handlers get the data only through
    /// their args; BestHTTP's Packet also holds the payload and attachments.
    /// </summary>
    public sealed class Packet
    {
        internal Packet(string eventName) { EventName = eventName; }
        public string EventName { get; }
    }

    public sealed class Socket
    {
        readonly Dictionary<string, List<SocketIOCallback>> handlers = new Dictionary<string, List<SocketIOCallback>>();
        readonly SocketManager manager;

        internal Socket(SocketManager manager) { this.manager = manager; }

        public bool IsOpen { get; internal set; }

        public void On(string eventName, SocketIOCallback callback)
        {
            if (!handlers.TryGetValue(eventName, out var list)) handlers[eventName] = list = new List<SocketIOCallback>();
            list.Add(callback);
        }

        public void On(SocketIOEventTypes type, SocketIOCallback callback) { On(type.ToString().ToLowerInvariant(), callback); }

        public void Off() { handlers.Clear(); }

        public Socket Emit(string eventName, params object[] args)
        {
            var frame = new JArray(eventName);
            foreach (var a in args ?? new object[] { null }) frame.Add(a == null ? JValue.CreateNull() : JToken.FromObject(a));
            manager.Send(frame.ToString(Formatting.None));
            return this;
        }

        internal void Raise(Func<bool> closed, string eventName, object[] args)
        {
            if (!handlers.TryGetValue(eventName, out var list)) return;
            var packet = new Packet(eventName);
            foreach (var h in list.ToArray())
            {
                if (closed()) return;
                try { h(this, packet, args); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }
    }

    public sealed class SocketManager
    {
        sealed class Connection
        {
            internal readonly ClientWebSocket ws = new ClientWebSocket();
            internal readonly CancellationTokenSource connecting = new CancellationTokenSource();
            internal readonly TaskCompletionSource<bool> received = new TaskCompletionSource<bool>();
            internal Task sending;
            internal volatile bool closed;
            internal bool ended;
        }

        readonly Uri webSocketUri;
        Connection current;

        public SocketManager(Uri uri, SocketOptions options)
        {
            Uri = uri;
            var s = uri.AbsoluteUri;
            // Only the scheme changes: the path and query reach the WebSocket as given, with no
            // Engine.IO handshake or query parameters added, unlike BestHTTP's manager.
            if (uri.Scheme == Uri.UriSchemeHttp) s = "ws" + s.Substring(4);
            else if (uri.Scheme == Uri.UriSchemeHttps) s = "wss" + s.Substring(5);
            webSocketUri = new Uri(s);
            Socket = new Socket(this);
            if (options == null || options.AutoConnect) Open();
        }

        public Uri Uri { get; }
        public Socket Socket { get; }

        public SocketManager Open()
        {
            if (current != null && !current.ended) return this;
            MainThread.Ensure();
            if (current != null) { current.closed = true; current.ws.Dispose(); }
            var c = current = new Connection();
            var connect = c.ws.ConnectAsync(webSocketUri, c.connecting.Token);
            c.sending = connect;
            Task.Run(() => Run(c, connect));
            return this;
        }

        public void Close()
        {
            var c = current;
            if (c == null) return;
            current = null;
            c.closed = true;
            Socket.IsOpen = false;
            c.connecting.Cancel();
            lock (c)
                c.sending = c.sending.ContinueWith(async _ =>
                {
                    try
                    {
                        if (c.ws.State == WebSocketState.Open)
                        {
                            using (var timeout = new CancellationTokenSource(2000))
                                await c.ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", timeout.Token);
                            await Task.WhenAny(c.received.Task, Task.Delay(2000));
                        }
                    }
                    catch (Exception) { }
                    c.ws.Abort();
                    c.ws.Dispose();
                }, TaskScheduler.Default).Unwrap();
        }

        internal void Send(string text)
        {
            var c = current;
            if (c == null) return;
            var bytes = Encoding.UTF8.GetBytes(text);
            lock (c)
                c.sending = c.sending.ContinueWith(async _ =>
                {
                    try
                    {
                        if (c.ws.State == WebSocketState.Open && !c.closed)
                            await c.ws.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
                    }
                    catch (Exception) { }
                }, TaskScheduler.Default).Unwrap();
        }

        void Post(Connection c, Action action)
        {
            MainThread.Post(() => { if (!c.closed) action(); });
        }

        void Raise(Connection c, string eventName, params object[] args)
        {
            Post(c, () =>
            {
                if (eventName == "connect") Socket.IsOpen = true;
                if (eventName == "disconnect" || eventName == "error") { Socket.IsOpen = false; c.ended = true; }
                Socket.Raise(() => c.closed, eventName, args);
            });
        }

        async Task Run(Connection c, Task connect)
        {
            try { await connect; }
            catch (Exception e)
            {
                Raise(c, "error", e.GetBaseException().Message);
                c.received.TrySetResult(true);
                return;
            }
            Raise(c, "connect");
            try
            {
                var buffer = new byte[8192];
                var message = new MemoryStream();
                while (true)
                {
                    var r = await c.ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        if (c.closed) return;
                        try { await c.ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); }
                        catch (Exception) { }
                        if (r.CloseStatus == WebSocketCloseStatus.NormalClosure || r.CloseStatus == WebSocketCloseStatus.Empty)
                            Raise(c, "disconnect");
                        else
                            Raise(c, "error", "closed: " + r.CloseStatus + " " + r.CloseStatusDescription);
                        return;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    var text = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    if (r.MessageType == WebSocketMessageType.Text) Received(c, text);
                }
            }
            catch (Exception e)
            {
                if (!c.closed) Raise(c, "error", e.GetBaseException().Message);
            }
            finally { c.received.TrySetResult(true); }
        }

        void Received(Connection c, string text)
        {
            JArray frame;
            try
            {
                using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
                    frame = JToken.ReadFrom(reader) as JArray;
            }
            catch (JsonException) { frame = null; }
            if (frame == null || frame.Count == 0 || frame[0].Type != JTokenType.String)
            {
                Post(c, () => UnityEngine.Debug.LogWarning("SocketIO: not an [event, data] frame: " + text));
                return;
            }
            Raise(c, (string)frame[0], frame.Skip(1).Select(Plain).ToArray());
        }

        static object Plain(JToken token)
        {
            switch (token)
            {
                case JObject o: return o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JArray a: return a.Select(Plain).ToList();
                case JValue v: return v.Value;
                default: return null;
            }
        }
    }
}
