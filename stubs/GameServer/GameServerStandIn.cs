// Stand-in for the game's servers (the Telvonex API, version files, resource lists, asset bundles): HTTPS on 127.0.0.1 with a self-made certificate; answers come from a data folder, API bodies are read and written with the client's own protocol classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Aries.Common;
using Aries.Crypto;
using Aries.Http;
using MsgPack;

namespace GameServer
{
    /// <summary>
    /// One request the server saw: the method, the path (no leading slash, no query) and the body
    /// decoded as JSON text (null when there was no body to decode).
    /// </summary>
    public class GameServerRequest
    {
        public string Method;
        public string Path;
        public string Body;

        public override string ToString()
        {
            return Method + " /" + Path + (Body == null ? "" : " " + Body);
        }
    }

    /// <summary>
    /// POST requests are API calls: the body is a TelvonexReqContainer packed with MsgPack (plain,
    /// as TelvonexMsgPackAPI sends it, or encrypted with the bound IMsgPackConfig key, as
    /// TelvonexMsgPackProtocol sends it); the answer is &lt;data&gt;/&lt;path&gt;.json wrapped in a
    /// TelvonexResContainer and encoded the same way as the request. Every other request is served
    /// as the file &lt;data&gt;/&lt;path&gt;; a missing file is an empty 200 body. A websocket at /socket.io/
    /// is a reflector client (ReflectorStandIn); its events are logged as SOCKET socket.io/&lt;event&gt;, and an
    /// answered API request may start a group of its server casts (&lt;data&gt;/reflector-casts.json). In the files it serves,
    /// ${SERVER} stands for its own address "127.0.0.1:port" and ${SERVER_URL} for its base URL.
    /// </summary>
    public class GameServerStandIn : IDisposable
    {
        const string MsgPackContentType = "application/x-msgpack";

        readonly List<GameServerRequest> requests = new List<GameServerRequest>();
        WebApplication app;
        string dataFolder;
        ReflectorStandIn reflector;

        public string BaseUrl { get; private set; }

        public string DataFolder
        {
            get { return dataFolder; }
            set
            {
                dataFolder = Path.GetFullPath(value);
                if (reflector != null)
                {
                    reflector.Restart();
                }
            }
        }

        /// <summary>
        /// A copy of the requests seen so far, oldest first.
        /// </summary>
        public GameServerRequest[] Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToArray();
                }
            }
        }

        /// <summary>
        /// Starts listening on 127.0.0.1 at a port the system picks; returns "https://127.0.0.1:port/".
        /// </summary>
        public string Start(string dataFolder)
        {
            if (app != null)
            {
                throw new InvalidOperationException("the game server stand-in is already running");
            }
            this.dataFolder = Path.GetFullPath(dataFolder);
            var certificate = CreateCertificate();

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ApplicationName = "GameServer",
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel =>
            {
                kestrel.Listen(IPAddress.Loopback, 0, listen => listen.UseHttps(certificate));
            });
            app = builder.Build();
            reflector = new ReflectorStandIn(Relay, (eventName, request) => Log(new GameServerRequest { Method = "SOCKET", Path = "socket.io/" + eventName, Body = request }),
                name => System.Text.Json.Nodes.JsonNode.Parse(ToJson(ReadJson(name))));
            app.UseWebSockets();
            app.Run(Handle);
            app.StartAsync().GetAwaiter().GetResult();

            var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses;
            var port = new Uri(addresses.First()).Port;
            BaseUrl = "https://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/";
            return BaseUrl;
        }

        public void Stop()
        {
            if (app == null)
            {
                return;
            }
            var running = app;
            app = null;
            running.StopAsync().GetAwaiter().GetResult();
            running.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            Stop();
        }

        static X509Certificate2 CreateCertificate()
        {
            using (var rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                request.CertificateExtensions.Add(san.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                    new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                var now = DateTimeOffset.UtcNow;
                using (var made = request.CreateSelfSigned(now.AddDays(-1), now.AddYears(1)))
                {
                    // Exported and loaded again so the private key is usable by the TLS stack.
                    return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pkcs12), null);
                }
            }
        }

        async Task Handle(HttpContext context)
        {
            var path = RelativePath(context.Request.Path.Value);
            if (path == "socket.io" && context.WebSockets.IsWebSocketRequest)
            {
                await reflector.Accept(context);
                return;
            }
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                await context.Request.Body.CopyToAsync(buffer);
                body = buffer.ToArray();
            }

            byte[] answer;
            string contentType;
            string decoded = null;
            if (HttpMethods.IsPost(context.Request.Method))
            {
                bool encrypted;
                var tree = DecodeRequest(body, out encrypted);
                decoded = ToJson(tree);
                answer = EncodeResponse(ReadContainer(path), encrypted);
                contentType = MsgPackContentType;
            }
            else
            {
                answer = ReadFile(path);
                contentType = "application/octet-stream";
            }

            Log(new GameServerRequest { Method = context.Request.Method, Path = path, Body = decoded });

            context.Response.StatusCode = 200;
            context.Response.ContentType = contentType;
            context.Response.ContentLength = answer.Length;
            await context.Response.Body.WriteAsync(answer, 0, answer.Length);
            if (decoded != null)
            {
                reflector.OnRequest(path);
            }
        }

        void Log(GameServerRequest seen)
        {
            lock (requests)
            {
                requests.Add(seen);
            }
            Console.WriteLine("[GameServer] " + seen);
        }

        /// <summary>
        /// A request the reflector hands to the app server (path and query, body as JSON text): logged
        /// as a POST, answered with the JSON of &lt;data&gt;/&lt;path&gt;.json (an empty object when there is none).
        /// </summary>
        System.Text.Json.Nodes.JsonNode Relay(string pathAndQuery, string body)
        {
            var path = RelativePath(pathAndQuery.Split('?')[0]);
            Log(new GameServerRequest { Method = "POST", Path = path, Body = body });
            return System.Text.Json.Nodes.JsonNode.Parse(ToJson(ReadJson(path)));
        }

        /// <summary>
        /// The path without leading slash and without query; repeated slashes count as one (the
        /// client joins a base URL ending with "/" and an API path starting with "/").
        /// </summary>
        static string RelativePath(string requestPath)
        {
            var parts = (requestPath ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join("/", parts);
        }

        /// <summary>
        /// The full path of a file under the data folder, or null when the path leads outside it.
        /// </summary>
        string DataPath(string relativePath)
        {
            var full = Path.GetFullPath(Path.Combine(dataFolder, relativePath));
            var root = dataFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dataFolder : dataFolder + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.Ordinal) ? full : null;
        }

        byte[] ReadFile(string relativePath)
        {
            var file = relativePath.Length == 0 ? null : DataPath(relativePath);
            if (file == null || !File.Exists(file))
            {
                return new byte[0];
            }
            return Substitute(File.ReadAllBytes(file));
        }

        /// <summary>
        /// Puts the server's own address in place of ${SERVER_URL} and ${SERVER}; data without
        /// either token is returned unchanged.
        /// </summary>
        byte[] Substitute(byte[] data)
        {
            var token = Encoding.ASCII.GetBytes("${SERVER");
            if (data.AsSpan().IndexOf(token) < 0)
            {
                return data;
            }
            var authority = new Uri(BaseUrl).Authority;
            var text = Encoding.UTF8.GetString(data)
                .Replace("${SERVER_URL}", BaseUrl)
                .Replace("${SERVER}", authority);
            return Encoding.UTF8.GetBytes(text);
        }

        static string CryptKey()
        {
            var config = DefaultContainer.Resolve<IMsgPackConfig>() ?? new Alice.Config.MsgPackConfig();
            return config.GetCryptKey();
        }

        /// <summary>
        /// Reads the request container as a plain tree (maps, lists, values). A body that is not a
        /// packed container is tried as an encrypted one; a body that is neither is kept as base64.
        /// </summary>
        static object DecodeRequest(byte[] body, out bool encrypted)
        {
            encrypted = false;
            if (body.Length == 0)
            {
                return null;
            }
            object plain;
            var plainRead = TryUnpack(body, out plain);
            if (plainRead && IsContainer(plain))
            {
                return plain;
            }
            try
            {
                object opened;
                if (TryUnpack(BasicCrypto.Decrypt(CryptKey(), body), out opened) && IsContainer(opened))
                {
                    encrypted = true;
                    return opened;
                }
            }
            catch (CryptographicException)
            {
            }
            catch (ArgumentException)
            {
            }
            return plainRead ? plain : Convert.ToBase64String(body);
        }

        static bool IsContainer(object tree)
        {
            var map = tree as IDictionary;
            return map != null && map.Contains("payload");
        }

        /// <summary>
        /// True when the whole buffer is one MessagePack value.
        /// </summary>
        static bool TryUnpack(byte[] buffer, out object tree)
        {
            tree = null;
            try
            {
                using (var stream = new MemoryStream(buffer))
                {
                    tree = new ObjectPacker().Unpack(typeof(object), stream);
                    return stream.Position == stream.Length;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The response container for an API path: the JSON file holds the payload, or the whole
        /// container when it has "errors" or "status" at the top; no file is an empty payload.
        /// </summary>
        Dictionary<string, object> ReadContainer(string relativePath)
        {
            var json = ReadJson(relativePath);
            var map = json as Dictionary<string, object>;
            if (map != null && (map.ContainsKey("errors") || map.ContainsKey("status")))
            {
                return map;
            }
            return new Dictionary<string, object> { { "payload", json } };
        }

        object ReadJson(string relativePath)
        {
            var file = relativePath.Length == 0 ? null : DataPath(relativePath + ".json");
            object json = new Dictionary<string, object>();
            if (file != null && File.Exists(file))
            {
                using (var document = JsonDocument.Parse(Substitute(File.ReadAllBytes(file)), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                {
                    json = FromJson(document.RootElement);
                }
            }
            return json;
        }

        static byte[] EncodeResponse(Dictionary<string, object> container, bool encrypted)
        {
            var packed = new ObjectPacker().Pack(container);
            return encrypted ? BasicCrypto.Encrypt(CryptKey(), packed) : packed;
        }

        static object FromJson(JsonElement element)
        {
            switch (element.ValueKind)
            {
            case JsonValueKind.Object:
                var map = new Dictionary<string, object>();
                foreach (var property in element.EnumerateObject())
                {
                    map[property.Name] = FromJson(property.Value);
                }
                return map;
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(FromJson).ToList();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long integer;
                if (element.TryGetInt64(out integer))
                {
                    return integer;
                }
                ulong unsigned;
                if (element.TryGetUInt64(out unsigned))
                {
                    return unsigned;
                }
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
            }
        }

        static string ToJson(object tree)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    WriteJson(writer, tree);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        static void WriteJson(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            var text = value as string;
            if (text != null)
            {
                writer.WriteStringValue(text);
                return;
            }
            var bytes = value as byte[];
            if (bytes != null)
            {
                writer.WriteStringValue(Convert.ToBase64String(bytes));
                return;
            }
            var map = value as IDictionary;
            if (map != null)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in map)
                {
                    writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture) ?? "");
                    WriteJson(writer, entry.Value);
                }
                writer.WriteEndObject();
                return;
            }
            var list = value as IEnumerable;
            if (list != null)
            {
                writer.WriteStartArray();
                foreach (var item in list)
                {
                    WriteJson(writer, item);
                }
                writer.WriteEndArray();
                return;
            }
            if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
                return;
            }
            if (value is float || value is double)
            {
                var number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(number) || double.IsInfinity(number))
                {
                    writer.WriteStringValue(number.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.WriteNumberValue(number);
                }
                return;
            }
            if (value is ulong || value is uint)
            {
                writer.WriteNumberValue(Convert.ToUInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            if (value is IConvertible && !(value is char))
            {
                writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            writer.WriteStringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
