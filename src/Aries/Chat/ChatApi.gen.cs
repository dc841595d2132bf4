/*
 * Request and response shapes for the chat endpoints that ChatAPI calls, plus the Message,
 * ChatRoom and user records they carry. Every request type derives from ReqBase and
 * TelvonexReqBase. Most response types carry MsgpackTypemapAttribute and derive from ResBase and
 * TelvonexResBase. Each response holds either a single ChatRoom, an integer result, or an array
 * that ChatAPI turns into a List before calling back. The field comments name what each value
 * holds.
 */
using System;
using Aries.Http;

using MsgPack.Serialization;

namespace Aries.Chat
{
	public class GetMessageListReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームのID
		public Int32 lastMessageId;		//	メッセージIDの降順で送信を開始します(初回は0)
	}

	[MsgpackTypemapAttribute()]
	public class GetMessageListRes : ResBase, TelvonexResBase {
		public Message[] messages;		//	チャットメッセージの配列
	}

	/// <summary>
	/// Marked Serializable as well as typemapped, so a Message can also go through standard
	/// serialization; RoomDetail keeps a list of these per room.
	/// </summary>
	[Serializable()]
	[MsgpackTypemapAttribute()]
	public class Message {
		public Int32 messageId;		//	メッセージのID
		public Int32 roomId;		//	ルームのID
		public Int32 userId;		//	投稿者のID
		public String userName;		//	投稿者の名前
		public String data;		//	チャットメッセージ
		public Int32 messageType;		//	メッセージの種類
		public String parameter;		//	追加情報
		public Int32 status;		//	ステータス
		public Int32 reportedCount;		//	不正行為が報告された回数
		public DateTime createdTime;		//	メッセージの作成日時
	}

	public class ReportMessageReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームのID
		public Int32 messageId;		//	メッセージのID
		public String comment;		//	報告者のコメント
	}

	[MsgpackTypemapAttribute()]
	public class ReportMessageRes : ResBase, TelvonexResBase {
		/// <summary>
		/// ChatAPI.ReportMessage turns any nonzero value here into true and 0 into false.
		/// </summary>
		public Int32 result;		//	不適切なメッセージを報告の結果
	}

	public class SendTextMessageReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームのID
		public String data;		//	チャットメッセージ
		public Int32 messageType;		//	メッセージの種類
	}

	[MsgpackTypemapAttribute()]
	public class SendTextMessageRes : ResBase, TelvonexResBase {
		public Message[] messages;		//	チャットメッセージの配列
	}

	[MsgpackTypemapAttribute()]
	public class ChatRoom {
		public Int32 roomId;		//	ルーム ID
		/// <summary>
		/// Held as Int16 here, while CreateRoomReq sends the room type as Int32.
		/// </summary>
		public Int16 roomType;		//	ルーム用途
		public String roomName;		//	ルーム名
		public Int32 masterUserId;		//	館長 ID
		public DateTime updatedTime;		//	最終メッセージ送信日時
	}

	public class CreateRoomReq : ReqBase, TelvonexReqBase {
		public Int32 roomType;		//	ルーム用途
		public String roomName;		//	ルーム名
	}

	[MsgpackTypemapAttribute()]
	public class CreateRoomRes : ResBase, TelvonexResBase {
		public ChatRoom room;		//	生成されたルーム
	}

	public class GetRoomInfoReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームの ID
	}

	[MsgpackTypemapAttribute()]
	public class GetRoomInfoRes : ResBase, TelvonexResBase {
		public ChatRoom room;		//	ルーム情報
	}

	/// <summary>
	/// Has no fields because the room list request takes no parameters.
	/// </summary>
	public class GetRoomListReq : ReqBase, TelvonexReqBase { }

	[MsgpackTypemapAttribute()]
	public class GetRoomListRes : ResBase, TelvonexResBase {
		public ChatRoom[] rooms;		//	ルーム情報の配列
	}

	public class GetRoomMemberListReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームの ID
	}

	[MsgpackTypemapAttribute()]
	public class GetRoomMemberListRes : ResBase, TelvonexResBase {
		public ChatUserInfo[] members;		//	全参加者の配列
	}

	public class JoinRoomReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームの ID
	}

	[MsgpackTypemapAttribute()]
	public class JoinRoomRes : ResBase, TelvonexResBase {
		public ChatRoom room;		//	ルーム情報
	}

	public class LeaveRoomReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームの ID
		/// <summary>
		/// ChatAPI.LeaveRoom fills only roomId, so userId keeps its default of 0 there.
		/// </summary>
		public Int32 userId;		//	対象者の ID
	}

	[MsgpackTypemapAttribute()]
	public class LeaveRoomRes : ResBase, TelvonexResBase {
		public ChatRoom room;		//	ルーム情報
	}

	public class RemoveRoomReq : ReqBase, TelvonexReqBase {
		public Int32 roomId;		//	ルームの ID
	}

	[MsgpackTypemapAttribute()]
	public class RemoveRoomRes {
		public ChatRoom room;		//	ルーム情報
	}

	[MsgpackTypemapAttribute()]
	public class ChatUserInfo {
		public Int32 userId;		//	チーム ID
		public String name;		//	チーム名
		public Int32 gvgCharacterMstId;		//	チーム旗 ID
		public Int32 level;		//	チームレベル
		public Int32 leaderCardMstId;		//	リーダカード ID
		public Int32 favoritePridelorMember1;		//	フォロー 1 位メンバ ID
		public DateTime lastAccessTime;		//	最終アクセス日時
		public Int32 currentTotalPower;		//	チームの総合力
		public Int32 currentJobRoleType;		//	チームの役割 ID
	}

	[MsgpackTypemapAttribute()]
	public class UserInfo {
		public Int32 userId;		//	ユーザ ID
		public String userName;		//	ユーザ名
	}
}
