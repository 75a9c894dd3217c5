// Stand-in for the game server's chat (the socket.io server the BestHTTP.SocketIO client talks to):
// a WebSocket on any path of the same listener; each message either way is one text frame holding
// ["eventName", data]. Data sent as a string holding JSON is read as that JSON.
//   login {lord_idx, access_code[, nick_name][, room_no]} -> login_ans {joined_room_no} (room_no or 1),
//     or login_fail {reason} without a lord_idx >= 0 and an access_code
//   join {room_no} -> join_ans {room_no};  guild_join {room_no[, guild_idx]} -> guild_join_ans {room_no, enable_chat: true}
//   chat / guild_chat {from_who, chat_msg, user_permission} -> the same event to every client of the room
//     (the sender too), from_who the sender's name; sendfail {} when the sender is in no such room.
//     The guild room is the guild_idx of guild_join or of chat_msg's JSON; a client whose guild is not
//     known yet hears every guild line.
//   leave / guild_leave -> leave_ans / guild_leave_ans {room_no}
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	class Chat
	{
		class Client
		{
			public WebSocket Socket;
			public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
			public long LordIdx = -1;
			public string Name;
			public int? Room;
			public bool InGuild;
			public long? Guild;
		}

		readonly Server _server;
		readonly List<Client> _clients = new List<Client>();

		public Chat(Server server)
		{
			_server = server;
		}

		public async Task Serve(HttpListenerContext context)
		{
			WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
			var client = new Client { Socket = socket };
			lock (_clients) _clients.Add(client);
			try
			{
				var buffer = new byte[8192];
				var message = new MemoryStream();
				while (socket.State == WebSocketState.Open)
				{
					WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
					if (result.MessageType == WebSocketMessageType.Close)
					{
						await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
						break;
					}
					message.Write(buffer, 0, result.Count);
					if (!result.EndOfMessage)
						continue;
					string text = Encoding.UTF8.GetString(message.ToArray());
					message.SetLength(0);
					if (result.MessageType != WebSocketMessageType.Text)
						continue;
					try { await Receive(client, text); }
					catch (Exception e) when (!(e is WebSocketException)) { _server.WriteLog("chat: " + e.Message + " in " + text); }
				}
			}
			catch (Exception e) when (e is WebSocketException || e is HttpListenerException || e is ObjectDisposedException)
			{
			}
			finally
			{
				lock (_clients) _clients.Remove(client);
				socket.Dispose();
			}
		}

		public void Broadcast(string eventName, JToken data)
		{
			foreach (Client client in Snapshot(c => true))
				_ = Send(client, eventName, data);
		}

		public void CloseAll()
		{
			foreach (Client client in Snapshot(c => true))
				client.Socket.Abort();
		}

		List<Client> Snapshot(Func<Client, bool> which)
		{
			lock (_clients) return _clients.Where(which).ToList();
		}

		async Task Receive(Client client, string text)
		{
			JArray frame;
			try { frame = JsonConvert.DeserializeObject<JArray>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }); }
			catch (JsonException) { frame = null; }
			if (frame == null || frame.Count == 0 || frame[0].Type != JTokenType.String)
			{
				_server.WriteLog("chat: not an [event, data] frame: " + text);
				return;
			}
			string eventName = (string)frame[0];
			JObject data = AsObject(frame.Count > 1 ? frame[1] : null) ?? new JObject();
			_server.WriteLog("chat <- " + eventName + " " + data.ToString(Formatting.None));

			switch (eventName)
			{
				case "login":
					long lordIdx = data.Value<long?>("lord_idx") ?? -1;
					if (lordIdx < 0 || string.IsNullOrEmpty(data.Value<string>("access_code")))
					{
						await Send(client, "login_fail", new JObject { ["reason"] = "lord_idx and access_code are needed" });
						return;
					}
					client.LordIdx = lordIdx;
					client.Name = data.Value<string>("nick_name") ?? data.Value<string>("from_who");
					client.Room = RoomNo(data);
					await Send(client, "login_ans", new JObject { ["joined_room_no"] = client.Room });
					return;
				case "join":
					client.Room = RoomNo(data);
					await Send(client, "join_ans", new JObject { ["room_no"] = client.Room });
					return;
				case "guild_join":
					client.InGuild = true;
					client.Guild = GuildIdx(data) ?? client.Guild;
					await Send(client, "guild_join_ans", new JObject { ["room_no"] = RoomNo(data), ["enable_chat"] = true });
					return;
				case "leave":
					int? room = client.Room;
					client.Room = null;
					await Send(client, "leave_ans", new JObject { ["room_no"] = room ?? 0 });
					return;
				case "guild_leave":
					client.InGuild = false;
					client.Guild = null;
					await Send(client, "guild_leave_ans", new JObject { ["room_no"] = RoomNo(data) });
					return;
				case "chat":
				case "guild_chat":
					await Relay(client, eventName, data);
					return;
				default:
					_server.WriteLog("chat: event not served: " + eventName);
					return;
			}
		}

		async Task Relay(Client sender, string eventName, JObject data)
		{
			bool guild = eventName == "guild_chat";
			if (guild ? !sender.InGuild : sender.Room == null)
			{
				await Send(sender, "sendfail", new JObject());
				return;
			}
			JToken chatMsg = data["chat_msg"] ?? string.Empty;
			if (chatMsg.Type != JTokenType.String)
				chatMsg = chatMsg.ToString(Formatting.None);
			string from = data.Value<string>("from_who");
			var line = new JObject
			{
				["from_who"] = string.IsNullOrEmpty(from) ? sender.Name ?? sender.LordIdx.ToString() : from,
				["chat_msg"] = chatMsg,
			};
			if (data["user_permission"] != null)
				line["user_permission"] = data["user_permission"];

			List<Client> room;
			if (guild)
			{
				sender.Guild = GuildIdx(AsObject(chatMsg)) ?? sender.Guild;
				long? key = sender.Guild;
				room = Snapshot(c => c.InGuild && (c.Guild == null || key == null || c.Guild == key));
			}
			else
			{
				room = Snapshot(c => c.Room == sender.Room);
			}
			foreach (Client client in room)
				await Send(client, eventName, line);
		}

		static int RoomNo(JObject data)
		{
			int room = data.Value<int?>("room_no") ?? 0;
			return room > 0 ? room : 1;
		}

		static long? GuildIdx(JObject data)
		{
			long? guild = data == null ? null : data.Value<long?>("guild_idx");
			return guild > 0 ? guild : null;
		}

		// The game emits its packets serialized, so a string holding a JSON object is read as that object.
		static JObject AsObject(JToken token)
		{
			if (token is JObject obj)
				return obj;
			if (token == null || token.Type != JTokenType.String)
				return null;
			try { return JsonConvert.DeserializeObject<JObject>((string)token, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }); }
			catch (JsonException) { return null; }
		}

		async Task Send(Client client, string eventName, JToken data)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(new JArray(eventName, data).ToString(Formatting.None));
			await client.SendLock.WaitAsync();
			try
			{
				if (client.Socket.State == WebSocketState.Open)
					await client.Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
				_server.WriteLog("chat -> " + eventName + " " + data.ToString(Formatting.None));
			}
			catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException)
			{
			}
			finally
			{
				client.SendLock.Release();
			}
		}
	}
}
