// Stand-in for the reflector, the game's real-time room relay: socket.io (Engine.IO v3 over a websocket, at /socket.io/ on the game-server stand-in's port). Clients join and leave rooms, cast events to a room's members, keep a room's shared storage, and send "server" requests that the reflector hands to the app server (answered from the data folder) and casts back; the server's own casts into a room come from the data folder too. No game rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zlib;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MsgPack;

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
    /// server: the payload (a form) goes to the app server at redirect_url; the app's answer
    /// (&lt;data&gt;/&lt;redirect path&gt;.json, e.g. json/quest_battle/attack_player_multi.json) is a cast (below),
    /// sent to the sender when it names no cast_type; "errors" as above.
    /// set_shared_storage_in_room / get_shared_storage_in_room: the room's value under key is
    /// stored (every member gets on_change_event_name, the sender cast_event_name) or read (the
    /// sender gets cast_event_name); the payload of each is {"value": the stored text, or null}.
    /// A cast event's argument is JSON text {"from_uuid", "payload"} with the payload as text.
    ///
    /// A cast, in an app answer or a step of reflector-casts.json, is a JSON object:
    ///   "cast_event_name": the event sent, e.g. "response:quest_user_act";
    ///   "cast_type": "broadcast" (the room's members), "unicast" (those whose uuid is in
    ///     "target_uuid", a comma list), anything else or none: the sender of the request;
    ///   "payload": JSON sent as its text (a string is sent as it is), or "{}" when absent;
    ///   or "msgpack_zlib_base64": a value sent as the client's socket readers
    ///     (AbstractDeserializer) read it: written with the client's MsgPackWriter as one
    ///     MessagePack array of flat values, zlib-compressed, Base64. A record is a JSON array of
    ///     its fields, or a JSON object whose values are its fields (in the order written; the
    ///     names are for the file's reader only); it is written as its field count, then its
    ///     fields. A list of records or values is a JSON array, written as its length, then its
    ///     items. null is nil (a record read as null); [] or {} is a count 0 (also read as null).
    ///     Integers are written as integers (times are Unix seconds), other numbers as doubles;
    ///   "from_uuid": the sender named in the cast (default: the uuid of the request's sender).
    ///
    /// &lt;data&gt;/reflector-casts.json: what the server casts into rooms by itself, a JSON array of
    /// steps, each a cast (above) with, in addition:
    ///   "after": a request the server sees, named as its log names it: "socket.io/&lt;event&gt;" for a
    ///     client event (socket.io/room_join, socket.io/server, ...), the app path a room request is
    ///     relayed to (json/quest_battle/join_room, json/gvg/attack_player_multi, ...), or an API
    ///     path (api/quest_battle/wave_clear). A step with "after" starts a group; the steps after
    ///     it without "after" belong to its group (leading steps without "after" never run).
    ///   "room_id": the room the cast goes to, e.g. "alice_gvg12"; default: the room the group's
    ///     request was made in. On the step that starts a group it also picks that request: one
    ///     made in this room (a request made in no room, an API request, matches any room_id).
    ///   "delay_ms": the wait, in real milliseconds, before the step is cast, from the cast of the
    ///     step before it in its group, or from the request that started the group (default 0).
    ///     Real time: a test runs frames far faster, so it waits for what a delayed step brings.
    /// Each request, under each name it goes by, starts the first group in the file, not started
    /// yet, that waits for it, once it has been handled (the join done, the answer cast back);
    /// a group starts once, and its steps are cast in order. Setting the data folder again starts
    /// the file afresh.
    /// E.g. [{"after": "socket.io/room_join", "room_id": "quest_1", "cast_type": "broadcast",
    ///   "cast_event_name": "response:quest_system_schedule_info",
    ///   "msgpack_zlib_base64": [[1, [1, 101, 0, 1, 0, 0], [1700000000], [], [], []], null, null]},
    ///  {"delay_ms": 200, "cast_type": "broadcast", "cast_event_name": "response:quest_user_retire",
    ///   "payload": {"userId": 8}}]
    /// casts a schedule tick into quest_1 when the client has joined it (quest history 1, wave 1 of
    /// wave master 101 in battle status 1, the time, no guilds, members or arts, no AI act or art
    /// history), and 200 ms later user 8's retire.
    /// </summary>
    public class ReflectorStandIn
    {
        readonly Func<string, string, JsonNode> app;
        readonly Action<string, string> log;
        readonly Func<string, JsonNode> data;
        readonly object gate = new object();
        // Room members and shared storage, by namespace + room id.
        readonly Dictionary<string, List<Member>> rooms = new Dictionary<string, List<Member>>();
        readonly Dictionary<string, Dictionary<string, string>> storage = new Dictionary<string, Dictionary<string, string>>();
        // reflector-casts.json's groups not started yet (read when first needed), and the run they belong to.
        List<List<JsonObject>> groups;
        int run;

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
        /// <param name="data">reads &lt;data folder&gt;/&lt;name&gt;.json (no file: an empty object).</param>
        public ReflectorStandIn(Func<string, string, JsonNode> app, Action<string, string> log, Func<string, JsonNode> data)
        {
            this.app = app;
            this.log = log;
            this.data = data;
        }

        /// <summary>Starts reflector-casts.json afresh (the data folder was set): steps still waiting are dropped.</summary>
        public void Restart()
        {
            lock (gate)
            {
                groups = null;
                run++;
            }
        }

        /// <summary>An API request was answered: starts the group that waits for it.</summary>
        public void OnRequest(string path)
        {
            Start(path, null, null, null);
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
                var request = JsonNode.Parse(argument) as JsonObject ?? new JsonObject();
                await OnEvent(client, nsp, eventName, request);
                if (ack.Length > 0)
                {
                    await Send(client, "43" + Prefix(nsp) + ack + "[]");
                }
                var sender = new Member { Client = client, Namespace = nsp, Uuid = Text(request["uuid"]) };
                Start("socket.io/" + eventName, sender, nsp, RoomOf(request));
                if (request["redirect_url"] != null)
                {
                    Start(string.Join("/", AppPath(request).Split('?')[0].Split('/', StringSplitOptions.RemoveEmptyEntries)), sender, nsp, RoomOf(request));
                }
                break;
            }
        }

        async Task OnEvent(Client client, string nsp, string eventName, JsonObject request)
        {
            string uuid = Text(request["uuid"]);
            string roomId = RoomOf(request);
            var sender = new Member { Client = client, Namespace = nsp, Uuid = uuid };
            switch (eventName)
            {
            case "room_join":
            case "room_leave":
                {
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
                    await Cast(cast, sender, nsp, roomId);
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
                    // Told as the client reads it: {"value": the stored text}.
                    var change = new JsonObject { ["value"] = value }.ToJsonString();
                    if (eventName == "set_shared_storage_in_room")
                    {
                        await Cast(Text(request["on_change_event_name"]), uuid, change, members);
                    }
                    await Cast(Text(request["cast_event_name"]), uuid, change, new List<Member> { sender });
                    break;
                }
            }
        }

        /// <summary>The app server's answer to a relayed request: the payload is its body (a form, or JSON).</summary>
        JsonNode Relay(JsonObject request)
        {
            string path = AppPath(request);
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

        /// <summary>The path and query of the request's redirect_url.</summary>
        static string AppPath(JsonObject request)
        {
            var url = Text(request["redirect_url"]) ?? string.Empty;
            Uri parsed;
            return Uri.TryCreate(url, UriKind.Absolute, out parsed) ? parsed.PathAndQuery : url;
        }

        /// <summary>The room a request is made in; a join names it in its payload only.</summary>
        static string RoomOf(JsonObject request)
        {
            var payload = request["room_id"] == null ? ParseObject(Text(request["payload"])) : null;
            return payload != null ? Text(payload["room_id"]) : Text(request["room_id"]);
        }

        /// <summary>Starts the first group of reflector-casts.json, not started yet, that waits for the request seen under this name.</summary>
        void Start(string name, Member sender, string nsp, string roomId)
        {
            List<JsonObject> group;
            int started;
            lock (gate)
            {
                if (groups == null)
                {
                    groups = new List<List<JsonObject>>();
                    foreach (var step in (data("reflector-casts") as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                    {
                        if (step["after"] != null || groups.Count == 0)
                        {
                            groups.Add(new List<JsonObject>());
                        }
                        groups[groups.Count - 1].Add(step);
                    }
                }
                group = groups.FirstOrDefault(g => Text(g[0]["after"]) == name && (roomId == null || g[0]["room_id"] == null || Text(g[0]["room_id"]) == roomId));
                if (group == null)
                {
                    return;
                }
                groups.Remove(group);
                started = run;
            }
            _ = Play(group, started, sender, nsp, roomId);
        }

        async Task Play(List<JsonObject> group, int started, Member sender, string nsp, string roomId)
        {
            try
            {
                foreach (var step in group)
                {
                    var delay = step["delay_ms"];
                    if (delay != null && (int)delay > 0)
                    {
                        await Task.Delay((int)delay);
                    }
                    if (started != Volatile.Read(ref run))
                    {
                        return;
                    }
                    // A named room is looked for in every namespace.
                    bool named = step["room_id"] != null;
                    await Cast(step, sender, named ? null : nsp, named ? Text(step["room_id"]) : roomId);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[GameServer] reflector-casts.json: " + e.Message);
            }
        }

        /// <summary>Sends a cast (an app answer or a step): its event, from its sender, to its audience.</summary>
        async Task Cast(JsonObject cast, Member sender, string nsp, string roomId)
        {
            string from = Text(cast["from_uuid"]) ?? (sender == null ? null : sender.Uuid) ?? string.Empty;
            await Cast(Text(cast["cast_event_name"]), from, PayloadOf(cast), Audience(nsp, roomId, Text(cast["cast_type"]), Text(cast["target_uuid"]), sender));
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
            if (map != null && map.ContainsKey("msgpack_zlib_base64"))
            {
                return Packed(map["msgpack_zlib_base64"]);
            }
            return Text(map != null && map.ContainsKey("payload") ? map["payload"] : answer) ?? "{}";
        }

        /// <summary>
        /// A value as the client's AbstractDeserializer reads it: one MessagePack array of the
        /// value's flat items (a JSON array or object as its count, then its items), zlib, Base64.
        /// </summary>
        static string Packed(JsonNode value)
        {
            using (var packed = new MemoryStream())
            {
                var writer = new MsgPackWriter(packed);
                if (value == null)
                {
                    writer.WriteNil();
                }
                else
                {
                    var flat = new List<object>();
                    Flatten(value, flat);
                    writer.WriteArrayHeader(flat.Count);
                    foreach (var item in flat)
                    {
                        Write(writer, item);
                    }
                }
                using (var zipped = new MemoryStream())
                {
                    using (var zlib = new ZlibStream(zipped, CompressionMode.Compress, true))
                    {
                        var bytes = packed.ToArray();
                        zlib.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(zipped.ToArray());
                }
            }
        }

        static void Flatten(JsonNode node, List<object> flat)
        {
            var items = node is JsonObject ? ((JsonObject)node).Select(p => p.Value).ToList() : node is JsonArray ? ((JsonArray)node).ToList() : null;
            if (items == null)
            {
                flat.Add(node);
                return;
            }
            flat.Add((long)items.Count);
            foreach (var item in items)
            {
                Flatten(item, flat);
            }
        }

        static void Write(MsgPackWriter writer, object item)
        {
            var node = item as JsonNode;
            long integer;
            if (item is long)
            {
                writer.Write((long)item);
            }
            else if (node == null)
            {
                writer.WriteNil();
            }
            else if (node.GetValueKind() == JsonValueKind.String)
            {
                writer.Write((string)node);
            }
            else if (node.GetValueKind() == JsonValueKind.Number)
            {
                var number = node.ToJsonString();
                if (long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
                {
                    writer.Write(integer);
                }
                else
                {
                    writer.Write(double.Parse(number, CultureInfo.InvariantCulture));
                }
            }
            else
            {
                writer.Write(node.GetValueKind() == JsonValueKind.True);
            }
        }

        /// <summary>The casts' receivers; a null namespace looks for the room in every namespace, a null sender is nobody.</summary>
        List<Member> Audience(string nsp, string roomId, string castType, string targets, Member sender)
        {
            lock (gate)
            {
                var members = nsp != null ? Room(nsp, roomId) : rooms.Where(r => r.Key.EndsWith("#" + roomId, StringComparison.Ordinal)).SelectMany(r => r.Value).ToList();
                if (castType == "broadcast")
                {
                    return members.ToList();
                }
                if (castType == "unicast")
                {
                    var uuids = (targets ?? string.Empty).Split(',');
                    return members.Where(m => uuids.Contains(m.Uuid)).ToList();
                }
                return sender == null ? new List<Member>() : new List<Member> { sender };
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
