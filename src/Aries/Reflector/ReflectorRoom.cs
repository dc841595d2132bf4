using System;
using Aries.Common;
using LitJson;

namespace Aries.Reflector
{
    /// <summary>
    /// A room on a reflector connection. The join and leave results of this client reach OnJoin
    /// and OnLeave, and set HasJoinedRoom.
    /// </summary>
    public class ReflectorRoom : IDisposable
    {
        public Action<JsonData> OnJoin;
        public Action<JsonData> OnLeave;

        /// <summary>
        /// Another member joined: their UUID and the join result.
        /// </summary>
        public Action<string, JsonData> OnMemberJoin;

        public ReflectorRoom(string roomId, ReflectorConnection connection)
        {
            RoomId = roomId;
            Connection = connection;
            if (Connection != null)
            {
                Connection.OnJoinRoom += onJoinRoom;
                Connection.OnLeaveRoom += onLeaveRoom;
                Connection.OnMemberJoinRoom += onMemberJoinRoom;
            }
        }

        public string RoomId { get; private set; }

        public ReflectorConnection Connection { get; private set; }

        public bool HasJoinedRoom { get; protected set; }

        public virtual void Join()
        {
            HasJoinedRoom = false;
            var config = DefaultContainer.Resolve<IReflectorConfig>();
            Connection.JoinRoom(RoomId, config.GetJoinRoomRedirectUrl(RoomId));
        }

        public virtual void Leave(Action ackCallback)
        {
            var config = DefaultContainer.Resolve<IReflectorConfig>();
            Connection.LeaveRoom(RoomId, config.GetLeaveRoomRedirectUrl(RoomId), ackCallback);
        }

        /// <summary>
        /// Sends a request that the reflector passes to the game server at redirectUrl.
        /// </summary>
        public void EmitServer(string redirectUrl, string payload)
        {
            Connection.EmitServer(RoomId, redirectUrl, payload);
        }

        /// <summary>
        /// Stores a value in the room's shared storage; members listening to event_name are told
        /// of the change.
        /// </summary>
        public void SetSharedStorage(string event_name, string key, string value)
        {
            Connection.SetSharedStorage(RoomId, event_name, key, value);
        }

        /// <summary>
        /// Asks for a value of the room's shared storage; it comes back as event_name.
        /// </summary>
        public void GetSharedStorage(string event_name, string key)
        {
            Connection.GetSharedStorage(RoomId, event_name, key);
        }

        public void Dispose()
        {
            if (Connection != null)
            {
                Connection.OnJoinRoom -= onJoinRoom;
                Connection.OnLeaveRoom -= onLeaveRoom;
                Connection.OnMemberJoinRoom -= onMemberJoinRoom;
            }
        }

        private void onJoinRoom(JsonData json)
        {
            HasJoinedRoom = true;
            if (OnJoin != null)
            {
                OnJoin(json);
            }
        }

        private void onMemberJoinRoom(string uuid, JsonData json)
        {
            if (OnMemberJoin != null)
            {
                OnMemberJoin(uuid, json);
            }
        }

        private void onLeaveRoom(JsonData json)
        {
            HasJoinedRoom = false;
            if (OnLeave != null)
            {
                OnLeave(json);
            }
        }
    }
}
