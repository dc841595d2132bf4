/*
 * Wraps the server's chat endpoints as static methods that each post a MessagePack request through
 * AppMsgPackDataApi and forward the result to optional caller callbacks. Every method builds a
 * local handler and combines it with the caller's callback using the delegate + operator. The
 * combined delegate is never null, even when the caller passes none, and the local handler always
 * runs first. For fixed messages and auto words, that handler first clears the matching local Rdb
 * table and then stores the server response, so the local copy is replaced before the caller's
 * callback sees the data.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using Aries.Http;
using Alice.Data.Chat;
using Alice.Net.Http;
using RenvaNix.Core.Local;
using Aries.Common;
using Alice.Net.Http.Item;

namespace Alice.Net.Http.Chat
{
	/// <summary>
	/// チャット API 群
	/// </summary>
	public class ChatApi
	{
		private const string SetChatNameUrl = "/api/chat/set_chat_name";
		/// <summary>
		/// チャットルーム名を、入力された値で更新する
		/// </summary>
		/// <param name="roomId">ルームID</param>
		/// <param name="roomName">ルーム名</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void SetChatName (int roomId, string roomName, Action<CommonRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			var request = new SetChatNameReq () {
				roomId = roomId,
				roomName = roomName,
			};
			// The empty handler gives the + below a non-null left operand. With a null callback
			// the combined delegate is just this handler, so Post always receives a callable
			// success delegate.
			Action<CommonRes> dummy = res => { };
			// Failures are passed to onError unchanged, and it may be null. No local state is
			// touched on either path.
			AppMsgPackDataApi.Post<SetChatNameReq, CommonRes> (SetChatNameUrl, request, dummy + callback, onError);
		}

		private const string RemoveRoomUserUrl = "/api/chat/remove_room_user";
		/// <summary>
		/// チャットルームからユーザーを削除する
		/// </summary>
		/// <param name="roomId">ルームID</param>
		/// <param name="removeUserId">ルームから削除するユーザーのUserId</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void RemoveRoomUser (int roomId, int removeUserId, Action<CommonRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Only the room and the single user to remove are sent; the caller handles any change
			// to local room data in its callback.
			var request = new RemoveRoomUserReq () { 
				roomId = roomId,
				removeUserId = removeUserId,
			};
			Action<CommonRes> dummy = res => { };
			AppMsgPackDataApi.Post<RemoveRoomUserReq, CommonRes> (RemoveRoomUserUrl, request, dummy + callback, onError);
		}

		private const string SetFixedMessageUrl = "/api/chat/set_fixed_message";
		/// <summary>
		/// 定型文を変更をする
		/// </summary>
		/// <param name="fixedMessageList">定型文リスト</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void SetFixedMessage (FixedMessage[] fixedMessageList, Action<SetFixedMessageListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// The whole array goes to the server as the new list, not as a diff. This matches the
			// handler below, which wipes the local table rather than merging into it.
			var request = new SetFixedMessageReq () { 
				chatFixedMessageList = fixedMessageList,
			};
			// On success every ChatFixedMessageDataRecord row is deleted before the response is
			// registered. Reversing the two calls would delete the rows just written. Because this
			// handler is the left operand of +, the local DB already holds the new list when the
			// caller's callback runs.
			Action<SetFixedMessageListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatFixedMessageDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			AppMsgPackDataApi.Post<SetFixedMessageReq, SetFixedMessageListRes> (SetFixedMessageUrl, request, dummy + callback, onError);
		}

		private const string GetFixedMessageListUrl = "/api/chat/get_fixed_message_list";
		/// <summary>
		/// 定型文一覧の取得
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void GetFixedMessageList (Action<GetFixedMessageListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Uses the same delete-then-register refresh as SetFixedMessage, so a fetch and an
			// update leave the local table in the same state for the same server list.
			Action<GetFixedMessageListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatFixedMessageDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			// This Post overload takes no request object; the endpoint is called with only the
			// base request data.
			AppMsgPackDataApi.Post<GetFixedMessageListRes> (GetFixedMessageListUrl, dummy + callback, onError);
		}

		private const string SetIsChatPushCallUrl = "/api/chat/set_is_chat_push_call";
		/// <summary>
		/// チャットプッシュ通知設定を変更する
		/// </summary>
		/// <param name="isChatPushCall">New チャットプッシュ通知.</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void SetIsChatPushCall (bool isChatPushCall, Action<SetIsChatPushCallRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// The flag is sent as given, and nothing is cached locally. The caller must read the
			// new setting from the response if it needs it.
			var request = new SetIsChatPushCallReq () { 
				isChatPushCall = isChatPushCall
			};
			Action<SetIsChatPushCallRes> dummy = res => {
			};
			AppMsgPackDataApi.Post<SetIsChatPushCallReq, SetIsChatPushCallRes> (SetIsChatPushCallUrl, request, dummy + callback, onError);
		}

        private const string GetNewMessageUrl = "/api/chat/get_new_message";
        /// <summary>
        /// チャットの新着メッセージを取得する
        /// </summary>
        /// <param name="callback">成功した場合のコールバック</param>
        /// <param name="onError">失敗した場合のエラー通知</param>
        /// <param name="isBackgroundConnection">タイムアウトした場合にエラー通知するか（デフォルトfalse）</param>
        public static void GetNewMessage (Action<GetNewMessageRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null, bool isBackgroundConnection = false)
		{
			Action<GetNewMessageRes> dummy = res => {
			};
			// isBackgroundConnection is forwarded as the fourth argument and defaults to false, so
			// the usual error handling applies unless the caller opts in.
			AppMsgPackDataApi.Post<GetNewMessageRes> (GetNewMessageUrl, dummy + callback, onError, isBackgroundConnection);
		}

        /// <summary>
        /// Polls the same endpoint as GetNewMessage, but callers get only the success path: they
        /// have no way to observe failures.
        /// </summary>
        public static void GetNewMessageWithoutError(Action<GetNewMessageRes> callback = null)
        {
            Action<GetNewMessageRes> dummy = res => {
            };
            // The error handler and the extra two-argument handler are empty lambdas, and the
            // background flag is fixed to true. Any failure is therefore absorbed here, and
            // callback is not invoked for it.
            AppMsgPackDataApi.Post<GetNewMessageRes>(GetNewMessageUrl, dummy + callback, e => { }, true, (a, e) => { });
        }

        private const string AddRoomUserUrl = "/api/chat/add_room_user";
		/// <summary>
		/// チャットルームにユーザーを追加する
		/// </summary>
		/// <param name="roomId">ルームID</param>
		/// <param name="addUserIdList">ルームに追加するユーザーのUserIdリスト</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void AddRoomUser (int roomId, int[] addUserIdList, Action<CommonRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// addUserIdList is sent as-is. An empty array or repeated ids reach the server
			// unchanged, because nothing is filtered or deduplicated here.
			var request = new AddRoomUserReq () { 
				roomId = roomId,
				addUserIdList = addUserIdList
			};
			Action<CommonRes> dummy = res => {
			};
			AppMsgPackDataApi.Post<AddRoomUserReq, CommonRes> (AddRoomUserUrl, request, dummy + callback, onError);
		}

		private const string GetRoomLatestMessageListUrl = "/api/chat/get_room_latest_message_list";
		/// <summary>
		/// ルームの最新メッセージ一覧取得
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void GetRoomLatestMessageList (Action<GetRoomLatestMessageListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<GetRoomLatestMessageListRes> dummy = res => {
			};
			// The response is handed to the caller without being cached, so each call goes to the
			// server.
			AppMsgPackDataApi.Post<GetRoomLatestMessageListRes> (GetRoomLatestMessageListUrl, dummy + callback, onError);
		}

		private const string GetConfigUrl = "/api/chat/get_config";

		private const string SetAutoWordUrl = "/api/chat/set_auto_word";
		/// <summary>
		/// 定型文設定を更新する
		/// </summary>
		/// <param name="autoWordList">定型文設定リスト</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void SetAutoWord (AutoWord[] autoWordList, Action<SetAutoWordListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// As with fixed messages, the full list replaces the server's auto word list.
			var request = new SetAutoWordReq () { 
				chatAutoWordList = autoWordList,
			};
			// Clears ChatAutoWordDataRecord and then registers the response. The auto word table
			// is refreshed just as the fixed message table is in SetFixedMessage.
			Action<SetAutoWordListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatAutoWordDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			AppMsgPackDataApi.Post<SetAutoWordReq, SetAutoWordListRes> (SetAutoWordUrl, request, dummy + callback, onError);
		}

		private const string GetAutoWordListUrl = "/api/chat/get_auto_word_list";
		/// <summary>
		/// 定型文一覧の取得
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void GetAutoWordList (Action<GetAutoWordListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Same refresh as SetAutoWord, so fetching the list also resets the local table to the
			// server's copy.
			Action<GetAutoWordListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatAutoWordDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			AppMsgPackDataApi.Post<GetAutoWordListRes> (GetAutoWordListUrl, dummy + callback, onError);
		}

		private const string ResetFixedMessageUrl = "/api/chat/reset_fixed_message";
		/// <summary>
		/// 定型文設定をリセットする、DBを更新し戻り値も更新
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void ResetFixedMessage (Action<SetFixedMessageListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// The reset endpoint returns the same response type as SetFixedMessage. The local
			// table is therefore replaced with the server's restored list, and the caller's
			// callback receives that list.
			Action<SetFixedMessageListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatFixedMessageDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			// No request body is sent; the server decides the default list.
			AppMsgPackDataApi.Post<SetFixedMessageListRes> (ResetFixedMessageUrl, dummy + callback, onError);
		}

		private const string ResetAutoWordUrl = "/api/chat/reset_auto_word";
		/// <summary>
		/// 定型文設定をリセットする
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void ResetAutoWord (Action<SetAutoWordListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Mirrors ResetFixedMessage for auto words: it posts without a body, then replaces
			// ChatAutoWordDataRecord with the returned list before the caller's callback runs.
			Action<SetAutoWordListRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<ChatAutoWordDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			};
			AppMsgPackDataApi.Post<SetAutoWordListRes> (ResetAutoWordUrl, dummy + callback, onError);
		}

		private const string GetDirectRoomContactUrl = "/api/chat/get_direct_room_contact";
		/// <summary>
		/// 直接チャット連絡先取得
		/// </summary>
		/// <param name="addUserId">チャットルームに入れるユーザーのユーザーID</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void GetDirectRoomContact (int addUserId, Action<GetDirectRoomContactRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			var request = new GetDirectRoomContactReq () { 
				addUserId = addUserId
			};
			// Nothing is stored locally, so the caller must keep whatever contact or room data it
			// needs from the response.
			Action<GetDirectRoomContactRes> dummy = res => {
			};
			AppMsgPackDataApi.Post<GetDirectRoomContactReq, GetDirectRoomContactRes> (GetDirectRoomContactUrl, request, dummy + callback, onError);
		}

		private const string ReportMessageUrl = "/api/chat/report_message";
		/// <summary>
		/// 直接チャット、または所属しているルームのチャットを報告する
		/// </summary>
		/// <param name="messageId">メッセージID</param>
		/// <param name="roomId">ルームID</param>
		/// <param name="comment">コメント</param>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void ReportMessage (int messageId, int roomId, string comment, Action<ReportMessageRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// messageId, roomId and comment go to the server unchanged; a null comment is not
			// replaced here.
			var request = new ReportMessageReq () {
				messageId = messageId,
				roomId = roomId,
				comment = comment
			};
			Action<ReportMessageRes> dummy = res => {
			};
			AppMsgPackDataApi.Post<ReportMessageReq, ReportMessageRes> (ReportMessageUrl, request, dummy + callback, onError);
		}

		private const string GetRoomListToDirectChatUrl = "/api/chat/get_room_list_to_direct_chat";
		/// <summary>
		/// 所属しているルーム一覧取得
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void GetRoomListToDirectChat (Action<GetRoomListToDirectChatRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<GetRoomListToDirectChatRes> dummy = res => {
			};
			// Like GetRoomLatestMessageList, this only forwards the response and writes nothing to
			// local storage.
			AppMsgPackDataApi.Post<GetRoomListToDirectChatRes> (GetRoomListToDirectChatUrl, dummy + callback, onError);
		}
	}
}
