// Stand-in for BestHTTP's socket.io Socket: one namespace of a SocketManager's connection; On/Off register event handlers, Emit sends events (optionally asking for an acknowledgement).
using System;
using System.Collections.Generic;
using BestHTTP.SocketIO.Events;

namespace BestHTTP.SocketIO
{
	public sealed class Socket
	{
		readonly Dictionary<string, List<SocketIOCallback>> handlers = new Dictionary<string, List<SocketIOCallback>>();
		readonly Dictionary<int, SocketIOAckCallback> acks = new Dictionary<int, SocketIOAckCallback>();
		readonly List<string> pending = new List<string>();

		internal Socket(string nsp, SocketManager manager)
		{
			Namespace = nsp;
			Manager = manager;
		}

		public SocketManager Manager { get; private set; }
		public string Namespace { get; private set; }
		/// <summary>The id the server knows this socket by, once it is open.</summary>
		public string Id { get; internal set; }
		/// <summary>True while the server has this namespace connected.</summary>
		public bool IsOpen { get; internal set; }

		public void On(string eventName, SocketIOCallback callback)
		{
			List<SocketIOCallback> list;
			if (!handlers.TryGetValue(eventName, out list))
			{
				list = new List<SocketIOCallback>();
				handlers[eventName] = list;
			}
			list.Add(callback);
		}

		/// <summary>Removes every handler of every event.</summary>
		public void Off()
		{
			handlers.Clear();
		}

		public void Off(string eventName)
		{
			handlers.Remove(eventName);
		}

		public void Off(string eventName, SocketIOCallback callback)
		{
			List<SocketIOCallback> list;
			if (handlers.TryGetValue(eventName, out list))
			{
				list.Remove(callback);
			}
		}

		public Socket Emit(string eventName, params object[] args)
		{
			return Emit(eventName, null, args);
		}

		/// <summary>
		/// Sends the event with its arguments as a JSON array; an ack callback is called with
		/// the server's answer. Before the socket is open, packets wait and go when it opens.
		/// </summary>
		public Socket Emit(string eventName, SocketIOAckCallback callback, params object[] args)
		{
			var data = new List<object>();
			data.Add(eventName);
			if (args != null)
			{
				data.AddRange(args);
			}
			int id = -1;
			if (callback != null)
			{
				id = Manager.NextAckId();
				acks[id] = callback;
			}
			string packet = "42" + (Namespace == "/" ? "" : Namespace + ",") + (id >= 0 ? id.ToString() : "") + JsonText.Encode(data);
			if (IsOpen)
			{
				Manager.Send(packet);
			}
			else
			{
				pending.Add(packet);
			}
			return this;
		}

		/// <summary>Leaves the namespace; the connection stays for the manager's other sockets.</summary>
		public void Disconnect()
		{
			if (IsOpen)
			{
				Manager.Send("41" + (Namespace == "/" ? "" : Namespace + ","));
			}
			IsOpen = false;
		}

		internal void OnConnected(string sid)
		{
			IsOpen = true;
			Id = Namespace == "/" ? sid : Namespace + "#" + sid;
			foreach (var p in pending)
			{
				Manager.Send(p);
			}
			pending.Clear();
			Fire("connect", null);
		}

		internal void OnDisconnected()
		{
			bool wasOpen = IsOpen;
			IsOpen = false;
			if (wasOpen)
			{
				Fire("disconnect", null);
			}
		}

		/// <summary>Handles a socket.io packet for this namespace (on the player loop).</summary>
		internal void OnPacket(Packet packet)
		{
			switch (packet.SocketIOEvent)
			{
			case 1:
				OnDisconnected();
				break;
			case 2:
				{
					var data = JsonText.Decode(packet.Payload) as List<object>;
					if (data == null || data.Count == 0)
					{
						return;
					}
					packet.EventName = data[0] as string;
					data.RemoveAt(0);
					Fire(packet.EventName, packet, data.ToArray());
					break;
				}
			case 3:
				{
					SocketIOAckCallback ack;
					if (acks.TryGetValue(packet.Id, out ack))
					{
						acks.Remove(packet.Id);
						var data = JsonText.Decode(packet.Payload) as List<object>;
						ack(this, packet, data != null ? data.ToArray() : new object[0]);
					}
					break;
				}
			case 4:
				Fire("error", packet, JsonText.Decode(packet.Payload));
				break;
			}
		}

		internal void Fire(string eventName, Packet packet, params object[] args)
		{
			List<SocketIOCallback> list;
			if (eventName == null || !handlers.TryGetValue(eventName, out list))
			{
				return;
			}
			foreach (var callback in list.ToArray())
			{
				try
				{
					callback(this, packet, args ?? new object[0]);
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogException(e);
				}
			}
		}
	}
}
