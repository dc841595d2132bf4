// Stand-in for BestHTTP's socket.io Packet: one socket.io message (namespace, event name, ack id and JSON payload).
namespace BestHTTP.SocketIO
{
	public sealed class Packet
	{
		/// <summary>The socket.io packet type: 0 connect, 1 disconnect, 2 event, 3 ack, 4 error.</summary>
		public int SocketIOEvent { get; internal set; }
		public string Namespace { get; internal set; }
		/// <summary>The acknowledgement id, or -1 when none is asked.</summary>
		public int Id { get; internal set; }
		public string EventName { get; internal set; }
		/// <summary>The JSON text of the packet's data (for an event, the array [name, args...]).</summary>
		public string Payload { get; internal set; }

		public override string ToString()
		{
			return "4" + SocketIOEvent + (Namespace == "/" ? "" : Namespace + ",") + (Id >= 0 ? Id.ToString() : "") + Payload;
		}
	}
}
