/*
 * Keeps a per-room cache of chat rooms, members and messages for one screen and routes incoming
 * messages to each entered room's handler. Room calls go through ChatAPI, and their success
 * callbacks write into RoomMap through getDetail. EnterRoom and SetRoom then call enter, which
 * marks the room as entered, stores its handler, attaches one reflector reply handler per room and
 * fetches the message list. Both fetched lists and reflector replies pass through deliver, which
 * caches new messages by messageId. ExitRoom stops receiving but keeps the cached detail, while
 * LeaveRoom and RemoveRoom forget the room entirely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AG.Net;
using Aries.Common;
using Aries.Http;
using Aries.Reflector;
using LitJson;
using RenvaNix.Util;
using UnityEngine;

namespace Aries.Chat
{
    /// <summary>
    /// The chat client of a screen: the room calls go to the chat API (ChatAPI), the messages of
    /// the entered room arrive over the reflector. RoomMap holds every room this client has
    /// entered or set, by room id; EnteredRoomId is the room shown now (0 for none).
    /// </summary>
    public class InGameChat : MonoBehaviour
    {
        /// <summary>
        /// Listeners get messages only for rooms that have no handler in messageHandlers.
        /// </summary>
        private readonly List<BaseMessageListener> messageListeners = new List<BaseMessageListener>();
        /// <summary>
        /// Keyed by room id; entering the same room again replaces its handler.
        /// </summary>
        private readonly Dictionary<int, Action<int, List<Message>>> messageHandlers = new Dictionary<int, Action<int, List<Message>>>();
        /// <summary>
        /// The exact delegate attached to the reflector connection per room, kept so stopReceiving
        /// can hand the same instance to Detach.
        /// </summary>
        private readonly Dictionary<int, Action<string>> replyHandlers = new Dictionary<int, Action<string>>();
        /// <summary>
        /// Each id is held once, in the order the rooms were entered; this order is the order of
        /// EnteredRoomList.
        /// </summary>
        private readonly List<int> enteredRoomIds = new List<int>();

        public Dictionary<int, RoomDetail> RoomMap = new Dictionary<int, RoomDetail>();

        public MultiLine ReflectorUrl { get; set; }

        public int EnteredRoomId { get; private set; }

        /// <summary>
        /// The rooms entered and not yet exited (a copy, so rooms may be exited while going
        /// through it).
        /// </summary>
        public List<ChatRoom> EnteredRoomList
        {
            get
            {
                // Entered ids whose detail has no RoomData are left out of the list.
                return enteredRoomIds.Where(id => RoomMap.ContainsKey(id) && RoomMap[id].RoomData != null)
                    .Select(id => RoomMap[id].RoomData).ToList();
            }
        }

        public void AddMessageListener(BaseMessageListener listener)
        {
            // Null and already added listeners are ignored, so Load runs once per listener.
            if (listener == null || messageListeners.Contains(listener)) return;
            listener.Load(this);
            messageListeners.Add(listener);
        }

        public void GetRoomList(Action<List<ChatRoom>> onGetRoomList, Action<TelvonexResError> onError)
        {
            ChatAPI.GetRoomList(rooms =>
            {
                foreach (var room in rooms)
                {
                    // A detail is created for each listed room that is missing one; for existing
                    // rooms only RoomData is replaced, and cached members and messages stay.
                    getDetail(room.roomId).RoomData = room;
                }
                if (onGetRoomList != null) onGetRoomList(rooms);
            }, onError);
        }

        public void CreateRoom(string roomName, Action<ChatRoom> onCreateRoom, int roomType, Action<TelvonexResError> onError)
        {
            ChatAPI.CreateRoom(roomType, roomName, room =>
            {
                getDetail(room.roomId).RoomData = room;
                if (onCreateRoom != null) onCreateRoom(room);
            }, onError);
        }

        public void JoinRoom(int roomId, Action<ChatRoom> onJoinRoom, Action<TelvonexResError> onError)
        {
            ChatAPI.JoinRoom(roomId, room =>
            {
                getDetail(room.roomId).RoomData = room;
                if (onJoinRoom != null) onJoinRoom(room);
            }, onError);
        }

        /// <summary>
        /// Joins the room on the chat API only; the reflector room is given later by SetRoom.
        /// </summary>
        public void JoinRoomConnectionless(int roomId, Action<ChatRoom> onJoinRoom, Action<TelvonexResError> onError)
        {
            // Identical to JoinRoom; it differs only in that no reflector room is joined until
            // SetRoom supplies one.
            JoinRoom(roomId, onJoinRoom, onError);
        }

        public void LeaveRoom(int roomId, Action<ChatRoom> onLeaveRoom, Action<TelvonexResError> onError)
        {
            ChatAPI.LeaveRoom(roomId, room =>
            {
                // The local state is dropped only on API success; on error the room stays cached
                // and entered.
                forget(roomId);
                if (onLeaveRoom != null) onLeaveRoom(room);
            }, onError);
        }

        public void RemoveRoom(int roomId, Action<ChatRoom> onRemoveRoom, Action<TelvonexResError> onError)
        {
            ChatAPI.RemoveRoom(roomId, room =>
            {
                forget(roomId);
                if (onRemoveRoom != null) onRemoveRoom(room);
            }, onError);
        }

        public void GetRoomMemberList(int roomId, Action<int, List<ChatUserInfo>> onGetRoomMemberList, Action<TelvonexResError> onError)
        {
            ChatAPI.GetRoomMemberList(roomId, members =>
            {
                // Members are cached under the requested roomId, not under an id taken from the
                // response.
                getDetail(roomId).MemberList = members;
                if (onGetRoomMemberList != null) onGetRoomMemberList(roomId, members);
            }, onError);
        }

        /// <summary>
        /// Reads the room, joins its reflector room on the chat namespace and loads its messages;
        /// onEnterRoom gets the room, onGetMessageList the messages now and those that arrive
        /// later.
        /// </summary>
        public void EnterRoom(int roomId, Action<ChatRoom> onEnterRoom, Action<int, List<Message>> onGetMessageList)
        {
            // The error callback is null, so if GetRoomInfo fails neither onEnterRoom nor
            // onGetMessageList is called.
            ChatAPI.GetRoomInfo(roomId, room =>
            {
                var detail = getDetail(roomId);
                detail.RoomData = room;
                // An existing reflector room is reused, so entering again does not join twice;
                // with no default-namespace connection the room is entered with a null reflector
                // room and only the fetched messages arrive.
                if (detail.ReflectorRoom == null)
                {
                    var connection = ReflectorConnector.Instance.GetConnection(DefaultContainer.Resolve<IReflectorConfig>().GetDefaultNamespace());
                    if (connection != null)
                    {
                        var chatConfig = DefaultContainer.Resolve<IChatConfig>();
                        detail.ReflectorRoom = new ReflectorRoom(chatConfig.GetReflectorRoomId(roomId), connection);
                        detail.ReflectorRoom.Join();
                    }
                }
                enter(room, detail.ReflectorRoom, onGetMessageList);
                if (onEnterRoom != null) onEnterRoom(room);
            }, null);
        }

        /// <summary>
        /// Enters a room whose reflector room is already joined elsewhere (quest and GvG battles).
        /// </summary>
        public void SetRoom(ChatRoom room, ReflectorRoom reflectorRoom, Action<int, List<Message>> onGetMessageList)
        {
            var detail = getDetail(room.roomId);
            detail.RoomData = room;
            detail.ReflectorRoom = reflectorRoom;
            enter(room, reflectorRoom, onGetMessageList);
        }

        public void ExitRoom(int roomId, Action<ChatRoom> onExitRoom)
        {
            RoomDetail detail;
            RoomMap.TryGetValue(roomId, out detail);
            // This must run before ReflectorRoom is cleared below, because detaching needs the
            // room's connection.
            stopReceiving(roomId);
            messageHandlers.Remove(roomId);
            enteredRoomIds.Remove(roomId);
            if (EnteredRoomId == roomId)
            {
                EnteredRoomId = 0;
            }
            var room = detail != null ? detail.RoomData : null;
            // Only a joined reflector room is left, and onExitRoom then waits for Leave; otherwise
            // it is called at once. The detail and its messages stay in RoomMap.
            if (detail != null && detail.ReflectorRoom != null && detail.ReflectorRoom.HasJoinedRoom)
            {
                var reflectorRoom = detail.ReflectorRoom;
                // Cleared before Leave completes, so an EnterRoom during the leave builds a new
                // reflector room instead of reusing this one.
                detail.ReflectorRoom = null;
                reflectorRoom.Leave(() =>
                {
                    reflectorRoom.Dispose();
                    if (onExitRoom != null) onExitRoom(room);
                });
                return;
            }
            if (onExitRoom != null) onExitRoom(room);
        }

        /// <summary>
        /// Sends a message through the room's reflector room; the reflector passes it to the chat
        /// API and every member gets it back as a reply event.
        /// </summary>
        public void SendTextMessageToReflector(int roomId, string message, int messageType)
        {
            RoomDetail detail;
            // With no reflector room the message is dropped without a callback or error.
            if (!RoomMap.TryGetValue(roomId, out detail) || detail.ReflectorRoom == null)
            {
                return;
            }
            var chatConfig = DefaultContainer.Resolve<IChatConfig>();
            string payload = StringUtil.GetUrlParam("roomId", roomId, "data", message, "messageType", messageType);
            detail.ReflectorRoom.EmitServer(chatConfig.GetSendMessageUrlForReflector(), payload);
        }

        private RoomDetail getDetail(int roomId)
        {
            RoomDetail detail;
            if (!RoomMap.TryGetValue(roomId, out detail))
            {
                // Details are created lazily, so any callback that writes to a room also registers
                // it in RoomMap.
                detail = new RoomDetail();
                RoomMap[roomId] = detail;
            }
            return detail;
        }

        private void forget(int roomId)
        {
            RoomDetail detail;
            // Removing the room from RoomMap discards its cached messages, members and reflector
            // room reference.
            if (RoomMap.TryGetValue(roomId, out detail) && detail.ReflectorRoom != null)
            {
                stopReceiving(roomId);
            }
            RoomMap.Remove(roomId);
            messageHandlers.Remove(roomId);
            enteredRoomIds.Remove(roomId);
            if (EnteredRoomId == roomId)
            {
                EnteredRoomId = 0;
            }
        }

        private void enter(ChatRoom room, ReflectorRoom reflectorRoom, Action<int, List<Message>> onGetMessageList)
        {
            int roomId = room.roomId;
            // The most recent entry becomes the shown room, even while other rooms remain entered.
            EnteredRoomId = roomId;
            if (!enteredRoomIds.Contains(roomId))
            {
                enteredRoomIds.Add(roomId);
            }
            messageHandlers[roomId] = onGetMessageList;
            // The replyHandlers key blocks a second Attach when a room is entered again, so
            // replies are not delivered twice.
            if (reflectorRoom != null && reflectorRoom.Connection != null && !replyHandlers.ContainsKey(roomId))
            {
                Action<string> onReply = response => onReflectorReply(roomId, response);
                replyHandlers[roomId] = onReply;
                reflectorRoom.Connection.Attach(DefaultContainer.Resolve<IChatConfig>().GetReflectorReplyEventName(), onReply);
            }
            // Fetch errors are ignored (null callback); the fetched list goes through deliver like
            // a live reply.
            ChatAPI.GetMessageList(roomId, 0, messages => deliver(roomId, messages), null);
        }

        private void stopReceiving(int roomId)
        {
            Action<string> onReply;
            RoomDetail detail;
            // Detaching needs both the saved delegate and a live connection; the saved delegate is
            // forgotten either way.
            if (replyHandlers.TryGetValue(roomId, out onReply) && RoomMap.TryGetValue(roomId, out detail)
                && detail.ReflectorRoom != null && detail.ReflectorRoom.Connection != null)
            {
                detail.ReflectorRoom.Connection.Detach(DefaultContainer.Resolve<IChatConfig>().GetReflectorReplyEventName(), onReply);
            }
            replyHandlers.Remove(roomId);
        }

        /// <summary>
        /// A reply carries the sent messages (SendTextMessageRes) as its payload.
        /// </summary>
        private void onReflectorReply(int roomId, string response)
        {
            // Empty replies carry nothing to deliver.
            if (string.IsNullOrEmpty(response)) return;
            string fromUuid;
            JsonData json;
            try
            {
                // Parse failures are only logged, so an exception never leaves this reply handler.
                json = Aries.Reflector.JsonUtility.ResponseToJson(response, out fromUuid);
            }
            catch (Exception ex)
            {
                Debug.LogWarning("InGameChat: unreadable reply: " + ex.Message);
                return;
            }
            // Replies that are not objects with a messages field are ignored.
            if (json == null || !json.IsObject || !json.Keys.Contains("messages")) return;
            List<Message> messages;
            try
            {
                // A messages field that does not map to Message objects is logged and dropped as a
                // whole.
                messages = JsonMapper.ToObject<Message[]>(json["messages"].ToJson()).ToList();
            }
            catch (Exception ex)
            {
                Debug.LogWarning("InGameChat: unreadable messages: " + ex.Message);
                return;
            }
            // Every entered room attaches to the same reply event name, so each handler keeps only
            // its own room's messages plus those with roomId 0. For example, a reply holding
            // messages for rooms 5 and 0, received by room 7's handler, delivers only the roomId 0
            // message.
            var own = messages.Where(m => m.roomId == roomId || m.roomId == 0).ToList();
            if (own.Count > 0)
            {
                deliver(roomId, own);
            }
        }

        private void deliver(int roomId, List<Message> messages)
        {
            // Deduplication is by messageId: a message whose id is already cached is not added
            // again, but the handler still receives the whole batch.
            var detail = getDetail(roomId);
            foreach (var message in messages)
            {
                if (!detail.MessageList.Any(m => m.messageId == message.messageId))
                {
                    detail.MessageList.Add(message);
                }
            }
            Action<int, List<Message>> handler;
            if (messageHandlers.TryGetValue(roomId, out handler) && handler != null)
            {
                // A room with a handler gets the batch only here; listeners are skipped.
                handler(roomId, messages);
                return;
            }
            // With no handler for the room, the listeners get the messages.
            foreach (var listener in messageListeners.ToArray())
            {
                if (listener != null)
                {
                    listener.OnGetMessageList(roomId, messages);
                }
            }
        }

        private void OnDestroy()
        {
            // The keys are copied first because stopReceiving removes entries from replyHandlers.
            foreach (var roomId in replyHandlers.Keys.ToList())
            {
                stopReceiving(roomId);
            }
        }
    }
}
