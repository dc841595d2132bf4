// Stand-in for BestHTTP's socket.io SocketOptions: how a SocketManager connects.
using System;
using System.Collections.Generic;

namespace BestHTTP.SocketIO
{
	public sealed class SocketOptions
	{
		/// <summary>Open the connection as the manager is made.</summary>
		public bool AutoConnect { get; set; }
		/// <summary>Connect again after the connection is lost.</summary>
		public bool Reconnection { get; set; }
		public int ReconnectionAttempts { get; set; }
		public TimeSpan ReconnectionDelay { get; set; }
		/// <summary>How long opening the connection may take.</summary>
		public TimeSpan Timeout { get; set; }
		/// <summary>Added to the query of the connection's url.</summary>
		public Dictionary<string, string> AdditionalQueryParams { get; set; }

		public SocketOptions()
		{
			AutoConnect = true;
			Reconnection = true;
			ReconnectionAttempts = int.MaxValue;
			ReconnectionDelay = TimeSpan.FromMilliseconds(1000);
			Timeout = TimeSpan.FromMilliseconds(20000);
		}
	}
}
