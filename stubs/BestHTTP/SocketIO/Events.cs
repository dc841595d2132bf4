// Stand-in for BestHTTP's socket.io callbacks (BestHTTP.SocketIO.Events): an event handler, and the answer to an emit that asked for an acknowledgement.
namespace BestHTTP.SocketIO.Events
{
	public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);

	public delegate void SocketIOAckCallback(Socket socket, Packet originalPacket, params object[] args);
}
