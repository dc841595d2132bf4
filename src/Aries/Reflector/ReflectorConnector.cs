using System;
using System.Collections.Generic;
using AG.Net;
using Aries.Common;
using BestHTTP.SocketIO;
using RenvaNix.Core.Common;

namespace Aries.Reflector
{
    /// <summary>
    /// Holds the one socket.io connection to the reflector; each namespace used on it gets its
    /// ReflectorConnection from GetConnection.
    /// </summary>
    public class ReflectorConnector : SingletonMonoBehaviour<ReflectorConnector>
    {
        private SocketManager manager;
        private readonly List<ReflectorConnection> connections = new List<ReflectorConnection>();

        /// <summary>
        /// Connects to the line's reflector URL; does nothing while a connection is open or
        /// opening.
        /// </summary>
        public void Open(MultiLine reflectorLine)
        {
            Open(reflectorLine.Url);
        }

        public void Open(string url)
        {
            if (manager != null && (manager.State == SocketManager.States.Open || manager.State == SocketManager.States.Opening))
            {
                return;
            }
            var options = new SocketOptions();
            var config = DefaultContainer.Resolve<IReflectorConfig>();
            if (config != null)
            {
                options.Timeout = TimeSpan.FromSeconds(config.GetReflecorTimeout());
            }
            manager = new SocketManager(new Uri(url), options);
        }

        public bool IsOpen()
        {
            return manager != null && manager.State == SocketManager.States.Open;
        }

        /// <summary>
        /// A connection on the namespace of the open reflector; null when none is open.
        /// </summary>
        public ReflectorConnection GetConnection(string nameSpace)
        {
            if (manager == null)
            {
                return null;
            }
            var connection = new ReflectorConnection();
            connection.Open(nameSpace, manager);
            connections.Add(connection);
            return connection;
        }

        public void Close()
        {
            foreach (var connection in connections)
            {
                connection.Close();
            }
            connections.Clear();
            if (manager != null)
            {
                manager.Close();
                manager = null;
            }
        }

        protected override void OnDestroy()
        {
            Close();
            base.OnDestroy();
        }
    }
}
