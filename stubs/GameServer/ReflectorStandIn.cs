// Stand-in for the reflector, the game's real-time room relay: socket.io (Engine.IO v3 over a websocket, at /socket.io/ on the game-server stand-in's port). Clients join and leave rooms, cast events to a room's members, keep a room's shared storage, and send "server" requests that the reflector hands to the app server (answered from the data folder) and casts back. No game rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace GameServer
{
    /// <summary>
    /// The events clients emit, each with one argument, the request as JSON text (uuid, room_id,
    /// payload, ...):
    /// room_join / room_leave: the request goes to the app server at redirect_url; an answer with
    /// "errors" goes back to the sender as response:cause_app_error, otherwise the sender joins
    /// (leaves) the room and every member, the sender too, gets response:room_join_result
    /// (response:room_leave_result) from the sender's uuid, the app's answer as payload; a leave
    /// asked with an acknowledgement is acknowledged.
    /// broadcast / unicast: cast_event_name goes with the payload to the room's members (to those
    /// in target_uuid, a comma list).
    /// server: the payload (a form) goes to the app server at redirect_url; the app's answer is
    /// cast the same way a client's is: {"cast_event_name", "cast_type" ("broadcast", "unicast"
    /// with "target_uuid", otherwise the sender only), "payload"}; "errors" as above.
    /// set_shared_storage_in_room / get_shared_storage_in_room: the room's value under key is
    /// stored (members get on_change_event_name, the sender cast_event_name) or read (the sender
    /// gets cast_event_name).
    /// A cast event's argument is JSON text {"from_uuid", "payload"} with the payload as JSON text.
    /// </summary>
    public class ReflectorStandIn
    {
        readonly Func<string, string, JsonNode> app;
        readonly Action<string, string> log;
        readonly object gate = new object();
        // Room members and shared storage, by namespace + room id.
        readonly Dictionary<string, List<Member>> rooms = new Dictionary<string, List<Member>>();
        readonly Dictionary<string, Dictionary<string, string>> storage = new Dictionary<string, Dictionary<string, string>>();

        class Member
        {
            public Client Client;
            public string Namespace;
            public string Uuid;
        }

        class Client
        {
            public WebSocket Socket;
            public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
        }

        /// <param name="app">the app server: (path with query, body as JSON text) to its JSON answer.</param>
        /// <param name="log">adds (event, request) to the server's request log.</param>
        public ReflectorStandIn(Func<string, string, JsonNode> app, Action<string, string> log)
        {
            this.app = app;
            this.log = log;
        }

        /// <summary>Serves one socket.io client until it goes.</summary>
        public async Task Accept(HttpContext context)
        {
            var client = new Client { Socket = await context.WebSockets.AcceptWebSocketAsync() };
            var sid = Guid.NewGuid().ToString("N");
            await Send(client, "0{\"sid\":\"" + sid + "\",\"upgrades\":[],\"pingInterval\":25000,\"pingTimeout\":60000}");
            await Send(client, "40");
            // The connection ends with the client or when the server stops.
            var stopping = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted,
                context.RequestServices.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping).Token;
            var buffer = new byte[16384];
            var message = new List<byte>();
            try
            {
                while (client.Socket.State == WebSocketState.Open)
                {
                    var read = await client.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), stopping);
                    if (read.MessageType == WebSocketMessageType.Close)
                    {
                        break;
                    }
                    message.AddRange(new ArraySegment<byte>(buffer, 0, read.Count));
                    if (read.EndOfMessage)
                    {
                        var text = Encoding.UTF8.GetString(message.ToArray());
                        message.Clear();
                        await OnEnginePacket(client, text);
                    }
                }
            }
            catch (WebSocketException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            lock (gate)
            {
                foreach (var members in rooms.Values)
                {
                    members.RemoveAll(m => m.Client == client);
                }
            }
        }

        async Task OnEnginePacket(Client client, string text)
        {
            if (text == "2")
            {
                await Send(client, "3");
                return;
            }
            if (text.Length < 2 || text[0] != '4')
            {
                return;
            }
            // "4" + type + ["/nsp,"] + [ack id] + [JSON]
            int i = 2;
            string nsp = "/";
            if (i < text.Length && text[i] == '/')
            {
                int comma = text.IndexOf(',', i);
                int end = comma < 0 ? text.Length : comma;
                nsp = text.Substring(i, end - i);
                i = comma < 0 ? text.Length : comma + 1;
            }
            int start = i;
            while (i < text.Length && char.IsDigit(text[i]))
            {
                i++;
            }
            string ack = text.Substring(start, i - start);
            switch (text[1])
            {
            case '0':
                await Send(client, "40" + Prefix(nsp));
                break;
            case '1':
                lock (gate)
                {
                    foreach (var members in rooms.Values)
                    {
                        members.RemoveAll(m => m.Client == client && m.Namespace == nsp);
                    }
                }
                break;
            case '2':
                var data = JsonNode.Parse(text.Substring(i)) as JsonArray;
                if (data == null || data.Count == 0)
                {
                    return;
                }
                string eventName = (string)data[0];
                string argument = data.Count > 1 && data[1] != null ? (data[1].GetValueKind() == JsonValueKind.String ? (string)data[1] : data[1].ToJsonString()) : "{}";
                log(eventName, argument);
                await OnEvent(client, nsp, eventName, JsonNode.Parse(argument) as JsonObject ?? new JsonObject());
                if (ack.Length > 0)
                {
                    await Send(client, "43" + Prefix(nsp) + ack + "[]");
                }
                break;
            }
        }

        async Task OnEvent(Client client, string nsp, string eventName, JsonObject request)
        {
            string uuid = Text(request["uuid"]);
            string roomId = Text(request["room_id"]);
            var sender = new Member { Client = client, Namespace = nsp, Uuid = uuid };
            switch (eventName)
            {
            case "room_join":
            case "room_leave":
                {
                    // The join names its room in the payload only.
                    var payload = ParseObject(Text(request["payload"]));
                    if (payload != null && payload["room_id"] != null)
                    {
                        roomId = Text(payload["room_id"]);
                    }
                    var answer = Relay(request);
                    if (await SentError(sender, answer))
                    {
                        return;
                    }
                    bool join = eventName == "room_join";
                    List<Member> told;
                    lock (gate)
                    {
                        var members = Room(nsp, roomId);
                        if (join && !members.Any(m => m.Client == client))
                        {
                            members.Add(sender);
                        }
                        told = members.ToList();
                        if (!join)
                        {
                            members.RemoveAll(m => m.Client == client);
                        }
                    }
                    await Cast(join ? "response:room_join_result" : "response:room_leave_result", uuid, PayloadOf(answer), told);
                    break;
                }
            case "broadcast":
            case "unicast":
                await Cast(Text(request["cast_event_name"]), uuid, Text(request["payload"]), Audience(nsp, roomId, eventName, Text(request["target_uuid"]), sender));
                break;
            case "server":
                {
                    var answer = Relay(request);
                    if (await SentError(sender, answer))
                    {
                        return;
                    }
                    var cast = answer as JsonObject;
                    if (cast == null || cast["cast_event_name"] == null)
                    {
                        return;
                    }
                    await Cast(Text(cast["cast_event_name"]), uuid, PayloadOf(cast), Audience(nsp, roomId, Text(cast["cast_type"]), Text(cast["target_uuid"]), sender));
                    break;
                }
            case "set_shared_storage_in_room":
            case "get_shared_storage_in_room":
                {
                    string key = Text(request["key"]);
                    string value;
                    List<Member> members;
                    lock (gate)
                    {
                        Dictionary<string, string> values;
                        if (!storage.TryGetValue(nsp + "#" + roomId, out values))
                        {
                            values = new Dictionary<string, string>();
                            storage[nsp + "#" + roomId] = values;
                        }
                        if (eventName == "set_shared_storage_in_room")
                        {
                            values[key] = Text(request["payload"]);
                        }
                        values.TryGetValue(key, out value);
                        members = Room(nsp, roomId).ToList();
                    }
                    if (eventName == "set_shared_storage_in_room")
                    {
                        await Cast(Text(request["on_change_event_name"]), uuid, value, members);
                    }
                    await Cast(Text(request["cast_event_name"]), uuid, value ?? "{}", new List<Member> { sender });
                    break;
                }
            }
        }

        /// <summary>The app server's answer to a relayed request: the payload is its body (a form, or JSON).</summary>
        JsonNode Relay(JsonObject request)
        {
            var url = Text(request["redirect_url"]) ?? string.Empty;
            Uri parsed;
            string path = Uri.TryCreate(url, UriKind.Absolute, out parsed) ? parsed.PathAndQuery : url;
            string payload = Text(request["payload"]) ?? string.Empty;
            string body = payload;
            if (ParseObject(payload) == null && payload.Length > 0)
            {
                var form = new JsonObject();
                foreach (var pair in payload.Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    string name = Uri.UnescapeDataString((equals < 0 ? pair : pair.Substring(0, equals)).Replace('+', ' '));
                    form[name] = equals < 0 ? "" : Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
                }
                body = form.ToJsonString();
            }
            return app(path, body);
        }

        /// <summary>An answer with "errors" goes to the sender as response:cause_app_error (the first error).</summary>
        async Task<bool> SentError(Member sender, JsonNode answer)
        {
            var errors = answer is JsonObject ? answer["errors"] as JsonArray : null;
            if (errors == null || errors.Count == 0)
            {
                return false;
            }
            await Cast("response:cause_app_error", sender.Uuid, errors[0].ToJsonString(), new List<Member> { sender });
            return true;
        }

        static string PayloadOf(JsonNode answer)
        {
            var map = answer as JsonObject;
            var payload = map != null && map.ContainsKey("payload") ? map["payload"] : answer;
            if (payload == null)
            {
                return "{}";
            }
            return payload.GetValueKind() == JsonValueKind.String ? (string)payload : payload.ToJsonString();
        }

        List<Member> Audience(string nsp, string roomId, string castType, string targets, Member sender)
        {
            lock (gate)
            {
                var members = Room(nsp, roomId);
                if (castType == "broadcast")
                {
                    return members.ToList();
                }
                if (castType == "unicast")
                {
                    var uuids = (targets ?? string.Empty).Split(',');
                    return members.Where(m => uuids.Contains(m.Uuid)).ToList();
                }
                return new List<Member> { sender };
            }
        }

        List<Member> Room(string nsp, string roomId)
        {
            List<Member> members;
            if (!rooms.TryGetValue(nsp + "#" + roomId, out members))
            {
                members = new List<Member>();
                rooms[nsp + "#" + roomId] = members;
            }
            return members;
        }

        async Task Cast(string eventName, string fromUuid, string payload, List<Member> members)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                return;
            }
            var argument = new JsonObject { ["from_uuid"] = fromUuid, ["payload"] = payload }.ToJsonString();
            foreach (var member in members)
            {
                await Send(member.Client, "42" + Prefix(member.Namespace) + new JsonArray(eventName, argument).ToJsonString());
            }
        }

        static string Prefix(string nsp)
        {
            return nsp == "/" ? "" : nsp + ",";
        }

        static async Task Send(Client client, string packet)
        {
            await client.SendLock.WaitAsync();
            try
            {
                if (client.Socket.State == WebSocketState.Open)
                {
                    await client.Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(packet)), WebSocketMessageType.Text, true, CancellationToken.None);
                }
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                client.SendLock.Release();
            }
        }

        static string Text(JsonNode node)
        {
            if (node == null)
            {
                return null;
            }
            return node.GetValueKind() == JsonValueKind.String ? (string)node : node.ToJsonString();
        }

        static JsonObject ParseObject(string text)
        {
            if (string.IsNullOrEmpty(text) || text[0] != '{')
            {
                return null;
            }
            try
            {
                return JsonNode.Parse(text) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
