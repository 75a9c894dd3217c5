// Stand-in for the game server: an HttpListener on 127.0.0.1 that answers each POSTed packet with
// <replies>/<CMD>.json (CMD and packet_no copied from the request, ERROR 0 unless the file sets it),
// and serves the chat over a WebSocket on the same port (Chat.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	public class Server : IDisposable
	{
		static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

		readonly HttpListener _listener;
		readonly Chat _chat;
		readonly List<JObject> _received = new List<JObject>();

		public int Port { get; }
		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
		public string RepliesFolder { get; set; }
		/// <summary>Where each request is logged; null logs nothing.</summary>
		public TextWriter Log { get; set; }

		/// <summary>The copy of replies/ next to the program (the test's output folder too).</summary>
		public static string DefaultRepliesFolder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "GameServer.replies"); }
		}

		/// <summary>Starts listening on 127.0.0.1:port (0 picks a free port).</summary>
		public Server(int port = 0, string repliesFolder = null)
		{
			RepliesFolder = repliesFolder ?? DefaultRepliesFolder;
			_chat = new Chat(this);
			for (int attempt = 0; ; attempt++)
			{
				int tryPort = port != 0 ? port : FreePort();
				var listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + tryPort + "/");
				try
				{
					listener.Start();
					_listener = listener;
					Port = tryPort;
					break;
				}
				catch (HttpListenerException) when (port == 0 && attempt < 10)
				{
					listener.Close();
				}
			}
			Task.Run(AcceptLoop);
		}

		public static Server Start(int port = 0, string repliesFolder = null)
		{
			return new Server(port, repliesFolder);
		}

		/// <summary>The packets received so far, in order.</summary>
		public JObject[] ReceivedPackets()
		{
			lock (_received) return _received.ToArray();
		}

		/// <summary>Sends ["eventName", data] to every chat client (e.g. "alert").</summary>
		public void Broadcast(string eventName, object data)
		{
			_chat.Broadcast(eventName, data == null ? new JObject() : JToken.FromObject(data));
		}

		public void Stop()
		{
			if (!_listener.IsListening)
				return;
			_chat.CloseAll();
			try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
		}

		public void Dispose()
		{
			Stop();
		}

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		async Task AcceptLoop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await _listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Handle(context));
			}
		}

		internal void WriteLog(string line)
		{
			TextWriter log = Log;
			if (log != null)
				lock (log) log.WriteLine(line);
		}

		async Task Handle(HttpListenerContext context)
		{
			try
			{
				if (context.Request.IsWebSocketRequest)
				{
					await _chat.Serve(context);
					return;
				}
				if (context.Request.HttpMethod != "POST")
				{
					Respond(context, 405, "text/plain", "POST a packet");
					return;
				}
				string body;
				using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				JObject packet = FindPacket(body, context.Request.ContentType);
				if (packet == null)
				{
					WriteLog("no packet in: " + body);
					Respond(context, 400, "text/plain", "no JSON packet with CMD in the body");
					return;
				}
				lock (_received) _received.Add(packet);
				string reply;
				int status = 200;
				try { reply = Reply(packet).ToString(Formatting.None); }
				catch (Exception e) { status = 500; reply = e.Message; }
				WriteLog("<- " + packet.ToString(Formatting.None) + "\n-> " + reply);
				Respond(context, status, status == 200 ? "application/json" : "text/plain", reply);
			}
			catch (Exception e)
			{
				WriteLog("error: " + e);
				try { Respond(context, 500, "text/plain", e.Message); } catch (Exception) { }
			}
		}

		static void Respond(HttpListenerContext context, int status, string contentType, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		JObject Reply(JObject packet)
		{
			string cmd = (string)packet["CMD"];
			var reply = new JObject
			{
				["CMD"] = cmd,
				["packet_no"] = packet["packet_no"] ?? 0,
				["ERROR"] = 0,
			};
			JObject file = ReadReplyFile(cmd);
			if (file != null)
				foreach (JProperty property in file.Properties())
					if (property.Name != "CMD" && property.Name != "packet_no")
						reply[property.Name] = property.Value;
			return reply;
		}

		// Read afresh on every request; a file caught half-written is read again.
		JObject ReadReplyFile(string cmd)
		{
			if (string.IsNullOrEmpty(cmd) || !cmd.All(c => char.IsLetterOrDigit(c) || c == '_'))
				return null;
			string path = Path.Combine(RepliesFolder, cmd + ".json");
			for (int attempt = 0; ; attempt++)
			{
				if (!File.Exists(path))
					return null;
				try
				{
					string text;
					using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
					using (var reader = new StreamReader(stream, Encoding.UTF8))
						text = reader.ReadToEnd();
					return JsonConvert.DeserializeObject<JObject>(text, JsonSettings)
						?? throw new JsonException("empty");
				}
				catch (Exception e) when (e is IOException || e is JsonException || e is InvalidCastException)
				{
					if (attempt >= 10)
						throw new InvalidDataException(path + ": " + e.Message);
					Thread.Sleep(20);
				}
			}
		}

		// The body is the packet JSON itself, or a form (urlencoded or multipart) with a field holding it.
		static JObject FindPacket(string body, string contentType)
		{
			JObject packet = ParsePacket(body);
			if (packet != null)
				return packet;
			IEnumerable<string> fields;
			const string boundaryKey = "boundary=";
			int boundaryAt = contentType == null ? -1 : contentType.IndexOf(boundaryKey, StringComparison.OrdinalIgnoreCase);
			if (boundaryAt >= 0)
			{
				string boundary = contentType.Substring(boundaryAt + boundaryKey.Length).Split(';')[0].Trim().Trim('"');
				fields = body.Split(new[] { "--" + boundary }, StringSplitOptions.None)
					.Select(part => part.IndexOf("\r\n\r\n", StringComparison.Ordinal) is int at && at >= 0 ? part.Substring(at + 4) : part)
					.Select(content => content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content);
			}
			else
			{
				fields = body.Split('&').Select(pair => WebUtility.UrlDecode(pair.Contains('=') ? pair.Substring(pair.IndexOf('=') + 1) : pair));
			}
			return fields.Select(ParsePacket).FirstOrDefault(p => p != null);
		}

		static JObject ParsePacket(string text)
		{
			text = text == null ? string.Empty : text.Trim();
			if (!text.StartsWith("{"))
				return null;
			try
			{
				var packet = JsonConvert.DeserializeObject<JObject>(text, JsonSettings);
				return packet != null && packet["CMD"] is JValue cmd && cmd.Type == JTokenType.String ? packet : null;
			}
			catch (JsonException)
			{
				return null;
			}
		}

		/// <summary>--port N (0 or absent: a free one) --replies folder; runs until killed, Ctrl+C or
		/// the end of standard input (when it is a terminal or a pipe).</summary>
		public static int Main(string[] args)
		{
			int port = 0;
			string replies = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length)
					port = int.Parse(args[++i]);
				else if (args[i] == "--replies" && i + 1 < args.Length)
					replies = args[++i];
				else
				{
					Console.Error.WriteLine("usage: GameServer [--port N] [--replies <folder>]");
					return 2;
				}
			}
			using (var server = new Server(port, replies ?? SourceRepliesFolder() ?? DefaultRepliesFolder))
			{
				server.Log = Console.Out;
				Console.WriteLine("GameServer stand-in listening on " + server.Url + " (replies: " + Path.GetFullPath(server.RepliesFolder) + ")");
				var done = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => { server.Stop(); done.Set(); };
				if (WatchStandardInput())
					new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
				done.Wait();
			}
			return 0;
		}

		// stubs/GameServer/replies when run from its own build folder, so edits there count at once.
		static string SourceRepliesFolder()
		{
			for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, "GameServer.csproj")) && Directory.Exists(Path.Combine(dir.FullName, "replies")))
					return Path.Combine(dir.FullName, "replies");
			return null;
		}

		// Input from /dev/null or a file would end at once, so only a terminal or a pipe is watched.
		static bool WatchStandardInput()
		{
			if (!Console.IsInputRedirected)
				return true;
			try
			{
				string target = new FileInfo("/proc/self/fd/0").LinkTarget;
				if (target != null)
					return target.StartsWith("pipe:") || target.StartsWith("socket:");
			}
			catch (Exception) { }
			return true;
		}
	}
}
