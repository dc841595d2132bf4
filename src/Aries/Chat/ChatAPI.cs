/*
 * Static wrappers that post one request per chat endpoint through TelvonexDataAPI and pass the
 * decoded result to a callback. Each method builds a request object from its arguments and posts
 * it to the path from GetApiUrl. On success it unwraps the response field, turning arrays into
 * lists with ToList. On failure only the error is forwarded, and only when onError is non-null;
 * success callbacks are called without a null check, so callers must supply them.
 * ChatConfigDefault supplies a local API root and derives the reflector send URL and reflector
 * room names from it.
 */
using System;
using Aries.Http;
using System.Collections.Generic;
using System.Linq;

using MsgPack.Serialization;

namespace Aries.Chat
{
	public class ChatAPI
	{
		/// <summary>
		/// Returns the path unchanged, so every endpoint is the relative path written at the call
		/// site; no root is joined here.
		/// </summary>
		public static string GetApiUrl (string path)
		{
			return path;
		}

		//ロビーにいる間のルーム一覧
		public static void GetRoomList (Action<List<ChatRoom>> onGetRoomList, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<GetRoomListRes> (ChatAPI.GetApiUrl ("/api/chat/get_room_list"), res => {
				// ToList copies the response array into a new List, so the callback gets a List
				// rather than the raw array.
				onGetRoomList (res.rooms.ToList());
			}, (err, res) => {
				// The response that arrives with the error is dropped; only the error reaches the
				// caller, and nothing happens when onError is null.
				if (onError != null) onError (err);
			});


		}

		//ロビーにいる間のルーム情報の更新
		public static void GetRoomInfo (int rId, Action<ChatRoom> onGetRoomInfo, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<GetRoomInfoReq, GetRoomInfoRes> (ChatAPI.GetApiUrl ("/api/chat/get_room_info"), new GetRoomInfoReq {
				roomId = rId,
			}, res => {
				onGetRoomInfo (res.room);
			}, (err, res) => {
				if (onError != null) onError (err);
			});
		}

		//ルーム作成
		public static void CreateRoom(int roomType, string roomName, Action<ChatRoom> onCreateRoom, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<CreateRoomReq, CreateRoomRes> (ChatAPI.GetApiUrl ("/api/chat/create_room"), new CreateRoomReq {
				roomType = roomType,
				roomName = roomName,
			}, res => {
				onCreateRoom(res.room);
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//ルーム削除
		public static void RemoveRoom(int rid, Action<ChatRoom> onRemoveRoom, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<RemoveRoomReq, RemoveRoomRes> (ChatAPI.GetApiUrl ("/api/chat/remove_room"), new RemoveRoomReq {
				roomId = rid,
			}, res => {
				onRemoveRoom(res.room);
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//ルーム参加
		public static void JoinRoom(int rid, Action<ChatRoom> onJoinRoom, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<JoinRoomReq, JoinRoomRes> (ChatAPI.GetApiUrl ("/api/chat/join_room"), new JoinRoomReq {
				roomId = rid,
			}, res => {
				onJoinRoom(res.room);
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//ルーム退出
		public static void LeaveRoom(int rid, Action<ChatRoom> onLeaveRoom, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<LeaveRoomReq, LeaveRoomRes> (ChatAPI.GetApiUrl ("/api/chat/leave_room"), new LeaveRoomReq {
				roomId = rid,
			}, res => {
				onLeaveRoom(res.room);
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		/// <summary>
		/// Fetches the members of room rid; the member array is turned into a List like the other
		/// list results.
		/// </summary>
		public static void GetRoomMemberList(int rid, Action<List<ChatUserInfo>> onGetRoomMemberList, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<GetRoomMemberListReq, GetRoomMemberListRes> (ChatAPI.GetApiUrl ("/api/chat/get_room_member_list"), new GetRoomMemberListReq {
				roomId = rid,
			}, res => {
				onGetRoomMemberList(res.members.ToList());
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//チャットメッセージ一覧を取得
		public static void GetMessageList(int rid, int lastMessageId, Action<List<Message>> onGetMessageList, Action<TelvonexResError> onError)
		{
			// lastMessageId is sent as given; the request field's note says 0 is used on the first
			// call.
			TelvonexDataAPI.Post<GetMessageListReq, GetMessageListRes> (ChatAPI.GetApiUrl ("/api/chat/get_message_list"), new GetMessageListReq {
				roomId = rid,
				lastMessageId = lastMessageId,
			}, res => {
				onGetMessageList(res.messages.ToList());
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//テキストメッセージを送信
		public static void SendTextMessage(int rid, string msg, int msgType, Action<List<Message>> onSendTextMessage, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<SendTextMessageReq, SendTextMessageRes> (ChatAPI.GetApiUrl ("/api/chat/send_text_message"), new SendTextMessageReq {
				roomId = rid,
				data = msg,
				messageType = msgType,
			}, res => {
				// The send result is a message array turned into a List, not a single message.
				onSendTextMessage(res.messages.ToList());
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}

		//不適切なメッセージを報告
		public static void ReportMessage(int roomId, int messageId, string comment, Action<bool> onReportMessage, Action<TelvonexResError> onError)
		{
			TelvonexDataAPI.Post<ReportMessageReq, ReportMessageRes> (ChatAPI.GetApiUrl ("/api/chat/report_message"), new ReportMessageReq {
				roomId = roomId,
				messageId = messageId,
				comment = comment,
			}, res => {
				// Maps the integer result to bool: 0 gives false, and any other value, such as 1
				// or -1, gives true.
				onReportMessage(res.result != 0);
			}, (err, res) => {
				if(onError != null) onError(err);
			});
		}
	}

	/// <summary>
	/// Every member is virtual, so a subclass can replace the root, and
	/// GetSendMessageUrlForReflector then builds on the overridden root.
	/// </summary>
	public class ChatConfigDefault : IChatConfig
	{
		public virtual String GetApiUrlRoot ()
		{
			return "http://localhost/";
		}

		public virtual string GetReflectorReplyEventName ()
		{
			return "response:received_chat_message";
		}

		public virtual string GetSendMessageUrlForReflector ()
		{
			return new Uri (new Uri (GetApiUrlRoot ()), "reflector/chat/send_text_message").AbsoluteUri;
		}

		public virtual string GetReflectorRoomId (int roomId)
		{
			// Example: room 42 becomes chat_room_42.
			return "chat_room_" + roomId;
		}
	}
}
