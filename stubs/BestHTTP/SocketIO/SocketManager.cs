// Stand-in for BestHTTP's socket.io SocketManager: one socket.io connection (Engine.IO v3 over a websocket) shared by its namespaces' Sockets; packets arrive on a background thread and are handed to the callbacks on the player loop.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Security;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using UnityEngine;

namespace BestHTTP.SocketIO
{
	public sealed class SocketManager
	{
		public enum States
		{
			Initial,
			Closed,
			Opening,
			Open,
			Paused,
			Reconnecting
		}

		readonly Dictionary<string, Socket> sockets = new Dictionary<string, Socket>();
		readonly ConcurrentQueue<Action> mainThreadQueue = new ConcurrentQueue<Action>();
		readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
		ClientWebSocket ws;
		CancellationTokenSource cts;
		int ackId;
		int reconnectAttempts;
		bool closedByUser;
		int connection;

		public SocketManager(Uri uri) : this(uri, new SocketOptions())
		{
		}

		public SocketManager(Uri uri, SocketOptions options)
		{
			Uri = uri;
			Options = options ?? new SocketOptions();
			State = States.Initial;
			if (Options.AutoConnect)
			{
				Open();
			}
		}

		public Uri Uri { get; private set; }
		public SocketOptions Options { get; private set; }
		public States State { get; private set; }
		/// <summary>The session id the server gave in its open packet.</summary>
		public string Sid { get; private set; }

		/// <summary>The root namespace's socket.</summary>
		public Socket Socket
		{
			get { return GetSocket(); }
		}

		public Socket this[string nsp]
		{
			get { return GetSocket(nsp); }
		}

		public Socket GetSocket()
		{
			return GetSocket("/");
		}

		/// <summary>The socket of a namespace; a new one asks the server to connect it.</summary>
		public Socket GetSocket(string nsp)
		{
			if (string.IsNullOrEmpty(nsp))
			{
				nsp = "/";
			}
			Socket socket;
			if (!sockets.TryGetValue(nsp, out socket))
			{
				socket = new Socket(nsp, this);
				sockets[nsp] = socket;
				if (State == States.Open && nsp != "/")
				{
					Send("40" + nsp + ",");
				}
			}
			return socket;
		}

		public void Open()
		{
			if (State == States.Open || State == States.Opening)
			{
				return;
			}
			closedByUser = false;
			State = States.Opening;
			SocketIODispatcher.Register(this);
			cts = new CancellationTokenSource();
			ws = new ClientWebSocket();
			ws.Options.RemoteCertificateValidationCallback = ValidateCertificate;
			int id = ++connection;
			var socketToken = cts.Token;
			var client = ws;
			Task.Run(() => Run(id, client, socketToken));
		}

		public void Close()
		{
			closedByUser = true;
			CloseConnection();
			State = States.Closed;
			foreach (var socket in new List<Socket>(sockets.Values))
			{
				socket.OnDisconnected();
			}
			SocketIODispatcher.Unregister(this);
		}

		internal int NextAckId()
		{
			return ackId++;
		}

		internal void Send(string packet)
		{
			var client = ws;
			var tokenSource = cts;
			if (client == null || tokenSource == null)
			{
				return;
			}
			var token = tokenSource.Token;
			Task.Run(async () =>
			{
				await sendLock.WaitAsync();
				try
				{
					if (client.State == WebSocketState.Open)
					{
						await client.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(packet)), WebSocketMessageType.Text, true, token);
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					sendLock.Release();
				}
			});
		}

		/// <summary>Runs the queued packet handlers; SocketIODispatcher calls it every frame.</summary>
		internal void Dispatch()
		{
			Action action;
			while (mainThreadQueue.TryDequeue(out action))
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogException(e);
				}
			}
		}

		Uri WebSocketUri()
		{
			var b = new UriBuilder(Uri);
			b.Scheme = (Uri.Scheme == "https" || Uri.Scheme == "wss") ? "wss" : "ws";
			if (string.IsNullOrEmpty(b.Path) || b.Path == "/")
			{
				b.Path = "/socket.io/";
			}
			var query = new StringBuilder(b.Query.TrimStart('?'));
			if (query.Length > 0)
			{
				query.Append('&');
			}
			// Only the websocket transport is asked for, so there is no long-polling handshake and
			// upgrade, which BestHTTP goes through by default.
			query.Append("EIO=3&transport=websocket");
			if (Options.AdditionalQueryParams != null)
			{
				foreach (var kv in Options.AdditionalQueryParams)
				{
					query.Append('&').Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value ?? ""));
				}
			}
			b.Query = query.ToString();
			return b.Uri;
		}

		async Task Run(int id, ClientWebSocket client, CancellationToken token)
		{
			string error = null;
			try
			{
				using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(token))
				{
					timeout.CancelAfter(Options.Timeout);
					await client.ConnectAsync(WebSocketUri(), timeout.Token);
				}
				var buf = new byte[16384];
				var message = new List<byte>();
				while (client.State == WebSocketState.Open && !token.IsCancellationRequested)
				{
					var r = await client.ReceiveAsync(new ArraySegment<byte>(buf), token);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						break;
					}
					for (int i = 0; i < r.Count; i++)
					{
						message.Add(buf[i]);
					}
					if (r.EndOfMessage)
					{
						// Binary frames are decoded as UTF-8 text just like text frames, so
						// socket.io binary events and acks (packet types 5 and 6) are not put back
						// together with their attachments, unlike in BestHTTP.
						var text = Encoding.UTF8.GetString(message.ToArray());
						message.Clear();
						OnEnginePacket(id, text, token);
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			mainThreadQueue.Enqueue(() => OnConnectionLost(id, error));
		}

		void OnEnginePacket(int id, string text, CancellationToken token)
		{
			if (text.Length == 0)
			{
				return;
			}
			switch (text[0])
			{
			case '0':
				{
					var handshake = JsonText.Decode(text.Substring(1)) as Dictionary<string, object>;
					object sid, interval;
					handshake.TryGetValue("sid", out sid);
					handshake.TryGetValue("pingInterval", out interval);
					// Only pingInterval is read. The handshake's pingTimeout is ignored, and pong
					// packets ('3') fall through the switch, so a server that stops answering is
					// noticed only when the websocket fails. An Engine.IO v3 client instead counts
					// a pong that is late past pingTimeout as a lost connection.
					int pingInterval = interval is double ? (int)(double)interval : 25000;
					Task.Run(() => PingLoop(pingInterval, token));
					mainThreadQueue.Enqueue(() =>
					{
						if (id != connection)
						{
							return;
						}
						Sid = sid as string;
						State = States.Open;
						reconnectAttempts = 0;
						foreach (var nsp in sockets.Keys)
						{
							if (nsp != "/")
							{
								Send("40" + nsp + ",");
							}
						}
					});
					break;
				}
			case '4':
				{
					var packet = ParsePacket(text);
					if (packet != null)
					{
						mainThreadQueue.Enqueue(() => OnSocketPacket(id, packet));
					}
					break;
				}
			case '1':
				CloseConnection();
				break;
			}
		}

		async Task PingLoop(int interval, CancellationToken token)
		{
			while (!token.IsCancellationRequested)
			{
				try
				{
					await Task.Delay(interval, token);
				}
				catch (OperationCanceledException)
				{
					return;
				}
				Send("2");
			}
		}

		/// <summary>Parses "4" + type + ["/nsp,"] + [ack id] + [JSON].</summary>
		static Packet ParsePacket(string text)
		{
			if (text.Length < 2)
			{
				return null;
			}
			var packet = new Packet();
			packet.SocketIOEvent = text[1] - '0';
			int i = 2;
			packet.Namespace = "/";
			if (i < text.Length && text[i] == '/')
			{
				int comma = text.IndexOf(',', i);
				int end = comma < 0 ? text.Length : comma;
				packet.Namespace = text.Substring(i, end - i);
				i = comma < 0 ? text.Length : comma + 1;
			}
			int start = i;
			while (i < text.Length && char.IsDigit(text[i]))
			{
				i++;
			}
			packet.Id = i > start ? int.Parse(text.Substring(start, i - start)) : -1;
			packet.Payload = text.Substring(i);
			return packet;
		}

		void OnSocketPacket(int id, Packet packet)
		{
			if (id != connection)
			{
				return;
			}
			Socket socket;
			if (!sockets.TryGetValue(packet.Namespace, out socket))
			{
				return;
			}
			if (packet.SocketIOEvent == 0)
			{
				socket.OnConnected(Sid);
			}
			else
			{
				socket.OnPacket(packet);
			}
		}

		void OnConnectionLost(int id, string error)
		{
			if (id != connection || State == States.Closed)
			{
				return;
			}
			CloseConnection();
			foreach (var socket in new List<Socket>(sockets.Values))
			{
				if (error != null)
				{
					socket.Fire("error", null, error);
				}
				socket.OnDisconnected();
			}
			if (!closedByUser && Options.Reconnection && reconnectAttempts < Options.ReconnectionAttempts)
			{
				// Every attempt waits the same ReconnectionDelay, and sockets hear only "error"
				// and "disconnect". BestHTTP also raises reconnect events such as "reconnecting"
				// and "reconnect_attempt".
				reconnectAttempts++;
				State = States.Reconnecting;
				Task.Delay(Options.ReconnectionDelay).ContinueWith(_ => mainThreadQueue.Enqueue(() =>
				{
					if (State == States.Reconnecting)
					{
						State = States.Closed;
						Open();
					}
				}));
			}
			else
			{
				State = States.Closed;
			}
		}

		void CloseConnection()
		{
			connection++;
			var client = ws;
			var tokenSource = cts;
			ws = null;
			cts = null;
			if (tokenSource != null)
			{
				tokenSource.Cancel();
			}
			if (client != null)
			{
				client.Abort();
				client.Dispose();
			}
		}

		/// <summary>
		/// Asks HTTPManager.DefaultCertificateVerifyer, when set, about the server's certificates
		/// (its own first); otherwise a certificate the system trusts, or a loopback server's, passes.
		/// </summary>
		bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			var verifier = HTTPManager.DefaultCertificateVerifyer;
			if (verifier == null)
			{
				return errors == SslPolicyErrors.None || Uri.IsLoopback;
			}
			var certs = new List<X509CertificateStructure>();
			if (certificate != null)
			{
				certs.Add(ToStructure(certificate.GetRawCertData()));
			}
			if (chain != null)
			{
				foreach (var element in chain.ChainElements)
				{
					if (certificate == null || element.Certificate.Thumbprint != new X509Certificate2(certificate).Thumbprint)
					{
						certs.Add(ToStructure(element.Certificate.RawData));
					}
				}
			}
			return verifier.IsValid(Uri, certs.ToArray());
		}

		static X509CertificateStructure ToStructure(byte[] der)
		{
			return X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(der));
		}
	}

	/// <summary>
	/// The hidden object whose Update hands the socket.io packets to their callbacks on the player loop.
	/// </summary>
	public sealed class SocketIODispatcher : MonoBehaviour
	{
		static SocketIODispatcher instance;
		static readonly List<SocketManager> managers = new List<SocketManager>();

		internal static void Register(SocketManager manager)
		{
			if (!managers.Contains(manager))
			{
				managers.Add(manager);
			}
			if (instance == null)
			{
				var go = new GameObject("BestHTTP.SocketIO");
				UnityEngine.Object.DontDestroyOnLoad(go);
				instance = go.AddComponent<SocketIODispatcher>();
			}
		}

		internal static void Unregister(SocketManager manager)
		{
			manager.Dispatch();
			managers.Remove(manager);
		}

		void Update()
		{
			foreach (var manager in managers.ToArray())
			{
				manager.Dispatch();
			}
		}
	}
}
