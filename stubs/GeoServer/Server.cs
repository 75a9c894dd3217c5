// Stand-in for the public services that tell a device its external address and that address's country
// (api.ipify.org, freegeoip.net), reached through the engine's host map: an HttpListener on 127.0.0.1.
// GET / answers the address it is told is the device's; GET /json/<ip> answers {ip, country_code,
// country_name} from its own table of documentation addresses, 404 for an address the table lacks.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GeoServer
{
	public class Server : IDisposable
	{
		/// <summary>The table: address, then its country's code and name.</summary>
		public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
		{
			{ "198.51.100.23", new[] { "US", "United States" } },
			{ "203.0.113.7", new[] { "JP", "Japan" } },
			{ "192.0.2.15", new[] { "NZ", "New Zealand" } },
		};

		readonly HttpListener _listener;

		public int Port { get; }
		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
		/// <summary>The address GET / answers as the device's.</summary>
		public string ExternalIP { get; set; }

		public Server(int port = 0, string externalIP = "198.51.100.23")
		{
			ExternalIP = externalIP;
			Port = port != 0 ? port : FreePort();
			_listener = new HttpListener();
			_listener.Prefixes.Add(Url);
			_listener.Start();
			Task.Run(AcceptLoop);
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
				Handle(context);
			}
		}

		void Handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.TrimEnd('/');
			string[] country;
			if (path == string.Empty)
				Respond(context, 200, "text/plain", ExternalIP);
			else if (path.StartsWith("/json/") && Table.TryGetValue(path.Substring(6), out country))
				Respond(context, 200, "application/json", new JObject
				{
					["ip"] = path.Substring(6),
					["country_code"] = country[0],
					["country_name"] = country[1],
				}.ToString());
			else
				Respond(context, 404, "text/plain", "not found");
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

		public void Dispose()
		{
			try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
		}

		/// <summary>--port N (0 or absent: a free one) --ip address (the device's); runs until killed or Ctrl+C.</summary>
		public static int Main(string[] args)
		{
			int port = 0;
			string ip = "198.51.100.23";
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--port") port = int.Parse(args[++i]);
				else if (args[i] == "--ip") ip = args[++i];
			}
			using (var server = new Server(port, ip))
			{
				Console.WriteLine("GeoServer stand-in listening on " + server.Url + " (device address " + ip + ")");
				var done = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => done.Set();
				done.Wait();
			}
			return 0;
		}
	}
}
