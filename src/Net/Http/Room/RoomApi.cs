/*
 * Wraps the server's room endpoints. Each static method may build a request body, then posts it to
 * a fixed path through AppMsgPackDataApi.Post with a wrapper callback. The wrapper first empties
 * whole local Rdb tables of the record types the reply replaces, then registers the reply into the
 * local database, and only then invokes the caller's callback, so callers read the refreshed
 * cache. Methods that change room state also take onError and forward it to Post, while the Get
 * methods use Post overloads without it. The nested classes define the deserialised reply shapes.
 */
using Alice.Net.Http.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using Alice.Data.Card;
using Alice.Data.Mst;
using Alice.Data.Room;
using Alice.Data.User;
using Aries.Common;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Net.Http.Room {
	/// <summary>
	/// Holds no state; it has only constants, nested reply types and static methods, so calls need
	/// no instance.
	/// </summary>
	public class RoomApi {
		/// <summary>
		/// Relative endpoint paths passed to AppMsgPackDataApi.Post; each method uses one, and
		/// GetRoomItemDataListUrl is shared by both GetRoomItemDataList overloads.
		/// </summary>
		private const string GetMyRoomInfoUrl = "/api/room/get_my_room_info";
		private const string GetTargetRoomInfoUrl = "/api/room/get_target_room_info";
		private const string GetRoomItemMstListUrl = "/api/room/get_room_item_mst_list";
		private const string GetRoomItemDataListUrl = "/api/room/get_room_item_data_list";
		private const string GetRoomUserDataUrl	= "/api/room/get_room_user_data";
		private const string GetRoomDataListUrl = "/api/room/get_room_data_list";
		private const string GetRoomStorageDataListUrl = "/api/room/get_room_storage_data_list";
		private const string GetRoomDetailInfoUrl = "/api/room/get_room_detail_info";
		private const string GetRoomDetailInfoListUrl = "/api/room/get_room_detail_info_list";
		private const string SetRoomItemUrl = "/api/room/set_room_item";
		private const string SetPosterUrl = "/api/room/set_poster";
		private const string MoveRoomItemUrl = "/api/room/move_room_item";
		private const string ChangeRoomItemUrl = "/api/room/change_room_item";
		private const string BackStorageRoomItemUrl = "/api/room/back_storage_room_item";
		private const string LikeRoomUrl = "/api/room/like_room";
		private const string SellRoomItemUrl = "/api/room/sell_room_item";
		private const string ExpandRoomNumCoinUrl = "/api/room/expand_room_num_coin";
		private const string ExpandRoomNumMoneyUrl = "/api/room/expand_room_num_money";
		private const string ExpandRoomStorageCointUrl = "/api/room/expand_room_storage_coin";
		private const string GetRoomExpandInfoUrl = "/api/room/get_room_expand_info";

		// --------------------------------------------------
		// クライアントレスポンス用
		// --------------------------------------------------
		[MsgpackTypemap]
		public class GetMyRoomInfoRes : AppResBase {
			/// <summary>
			/// One field per cached record type; GetMyRoomInfo clears exactly these six tables
			/// before registering, so the local database then mirrors this reply.
			/// </summary>
			public RoomUserDataRecord roomUserData = null;
			public RoomDetailRecord[] roomDetailInfoList = null;
			public RoomDataRecord[] roomDataList = null;
			public RoomItemDataRecord[] roomItemDataList = null;
			public ExpandRoomRecord expandRoom;
			public ExpandStorageRecord expandStorage;
			
		}

		[MsgpackTypemap]
		public class GetRoomDetailInfoListRes : AppResBase {
			/// <summary>
			/// Reply of GetRoomDetailListInfo; the whole RoomDetailRecord table is cleared first,
			/// so only the listed entries remain cached.
			/// </summary>
			public RoomDetailRecord[] roomDetailInfoList = null;
		}

		[MsgpackTypemap]
		public class SetRoomItemRes : AppResBase {
			/// <summary>
			/// SetRoomItem registers both records without clearing their tables, so existing rows
			/// for other items and storage entries stay.
			/// </summary>
			public RoomItemDataRecord roomItemData = null;
			public RoomStorageDataRecord roomStorageData = null;
		}

		[MsgpackTypemap]
		public class SetRoomPosterRes : AppResBase {
			public RoomItemDataRecord	roomItemData = null;
			public CardDataRecord		cardData = null;
		}

		[MsgpackTypemap]
		public class MoveRoomItemRes : AppResBase {
			/// <summary>
			/// Registered as-is by MoveRoomItem with no prior delete.
			/// </summary>
			public RoomItemDataRecord[] roomItemDataList = null;
		}

		[MsgpackTypemap]
		public class ChangeRoomItemRes : AppResBase {
			public RoomItemDataRecord[] roomItemDataList = null;
			public RoomStorageDataRecord[] roomStorageDataList = null;
		}
		
		[MsgpackTypemap]
		public class BackStorageRoomItemRes : AppResBase {
			/// <summary>
			/// Items going back to storage; BackStorageRoomItem deletes these records from the
			/// cache instead of registering them.
			/// </summary>
			public RoomItemDataRecord[] roomItemDataList = null;
			public RoomStorageDataRecord[] roomStorageDataList = null;
			public CardDataRecord[] cardDataList = null;
		}

		[MsgpackTypemap]
		public class SellRoomItemRes : AppResBase {
			/// <summary>
			/// The only payload of a sale; SellRoomItem registers it after clearing UserDataRecord.
			/// </summary>
			public RoomStorageDataRecord roomStorageData = null;
		}

		[MsgpackTypemap]
		public class ExpandRoomNumRes : AppResBase {
			/// <summary>
			/// Shared by the coin and money room-expansion calls, whose callbacks handle it
			/// identically.
			/// </summary>
			public RoomUserDataRecord roomUserData = null;
			public RoomDataRecord roomData = null;
			public ExpandRoomRecord expandRoom = null;
		}
		[MsgpackTypemap]
		public class ExpandRoomStorageRes : AppResBase {
			public RoomUserDataRecord roomUserData = null;
			public ExpandStorageRecord expandStorage = null;
		}
		// --------------------------------------------------
		// 処理
		// --------------------------------------------------

		/// <summary>
		/// <para>自分のルームの情報を取得する</para>
		/// </summary>
		public static void GetMyRoomInfo(Action<GetMyRoomInfoRes> callback) {
			// Emptying the tables before registering keeps rows that are absent from the new reply
			// from lingering. The caller's callback runs last and must be non-null, because Invoke
			// on null throws after the cache was already rewritten.
			Action<GetMyRoomInfoRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomUserDataRecord>();
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.DeleteAll<RoomDataRecord>();
				Rdb.Instance.DeleteAll<RoomItemDataRecord>();
				Rdb.Instance.DeleteAll<ExpandRoomRecord>();
				Rdb.Instance.DeleteAll<ExpandStorageRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			// This Post overload sends only the path with no body, and no onError handler is
			// supplied here.
			AppMsgPackDataApi.Post(GetMyRoomInfoUrl, _Callback);
		}

		/// <summary>
		/// <para>指定したユーザのルームの情報を取得する</para>
		/// </summary>
		/// <param name="userId">対象となるユーザのID</param>
		public static void GetTargetRoomInfo(int userId, Action<GetRoomInfoRes> callback) {
			// Clears the same four room tables as GetMyRoomInfo but keeps the expansion records.
			// Afterwards the room tables hold this reply's data, replacing any cached own-room
			// rows until GetMyRoomInfo runs again.
			Action<GetRoomInfoRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomUserDataRecord>();
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.DeleteAll<RoomDataRecord>();
				Rdb.Instance.DeleteAll<RoomItemDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			var req = new GetRoomInfoReq() {
				userId = userId,
			};
			AppMsgPackDataApi.Post(GetTargetRoomInfoUrl, req, _Callback);
		}

		/// <summary>
		/// <para>ルームアイテムのMstListを取得する</para>
		/// </summary>
		public static void GetRoomItemMstList(Action<GetRoomItemMstListRes> callback) {
			// The master list is replaced wholesale: all RoomItemMstRecord rows are dropped before
			// the reply is registered.
			Action<GetRoomItemMstListRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomItemMstRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomItemMstListUrl, _Callback);
		}
		
		/// <summary>
		/// <para>ルームアイテム配置情報を取得する</para>
		/// </summary>
		/// <param name="roomDataId">自分のルームデータID</param>
		public static void GetRoomItemDataList(int roomDataId, Action<GetRoomItemDataListRes> callback) {
			// Whichever room is asked for, every RoomItemDataRecord row is dropped, so the cache
			// then holds only that room's items; switching rooms means fetching again.
			Action<GetRoomItemDataListRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomItemDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			// GetRoomDetaReq carries just the room id; GetRoomDetailInfo reuses the same request
			// type.
			var req = new GetRoomDetaReq() { roomDataId = roomDataId };
			AppMsgPackDataApi.Post(GetRoomItemDataListUrl, req, _Callback);
		}
		
		/// <summary>
		/// <para>ルームアイテム配置情報を取得する</para>
		/// </summary>
		public static void GetRoomItemDataList(Action<GetRoomItemDataListRes> callback) {
			Action<GetRoomItemDataListRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomItemDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			// Same endpoint without a body, so the server decides which items come back; the cache
			// is reset the same way as in the overload above.
			AppMsgPackDataApi.Post(GetRoomItemDataListUrl, _Callback);
		}
		
		/// <summary>
		/// <para>自分のルームユーザ情報を取得</para>
		/// </summary>
		public static void GetRoomUserData(Action<GetRoomUserDataRes> callback) {
			Action<GetRoomUserDataRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomUserDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomUserDataUrl, _Callback);
		}
		
		/// <summary>
		/// <para>自分のルーム数分のルームデータ</para>
		/// </summary>
		public static void GetRoomDataList(Action<GetRoomDataListRes> callback) {
			Action<GetRoomDataListRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomDataListUrl, _Callback);
		}
		
		/// <summary>
		/// <para>ルームストレージ情報を取得する</para>
		/// </summary>
		public static void GetRoomStorageDataList(Action<GetRoomStorageDataListRes> callback) {
			Action<GetRoomStorageDataListRes> _Callback = (res) => {
				// Storage is replaced wholesale, unlike SetRoomItem and ChangeRoomItem, which
				// register storage entries without clearing the table.
				Rdb.Instance.DeleteAll<RoomStorageDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomStorageDataListUrl, _Callback);
		}

		/// <summary>
		/// <para>指定したルームの対象者場所情報を取得する</para>
		/// </summary>
		public static void GetRoomDetailInfo(int roomDataId, Action<GetRoomDetailInfoRes> callback) {
			Action<GetRoomDetailInfoRes> _Callback = (res) => {
				// Even a single-room query empties the whole RoomDetailRecord table, so details
				// cached for other rooms are gone until GetRoomDetailListInfo refills them.
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			var req = new GetRoomDetaReq() { roomDataId = roomDataId };
			AppMsgPackDataApi.Post(GetRoomDetailInfoUrl, req, _Callback);
		}

		/// <summary>
		/// <para>ルームの対象者場所情報の一覧を取得する</para>
		/// </summary>
		public static void GetRoomDetailListInfo(Action<GetRoomDetailInfoListRes> callback) {
			Action<GetRoomDetailInfoListRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomDetailInfoListUrl, _Callback);
		}

		/// <summary>
		/// <para>ルームの指定した場所にアイテムを設置する</para>
		/// </summary>
		public static void SetRoomItem(int roomStorageDataId, int roomDataId, int keyRoomItemDataId, int positionX, int positionY, Action<SetRoomItemRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<SetRoomItemRes> _Callback = (res) => {
				// Only RoomDetailRecord is cleared here; the item and storage records in the reply
				// are registered onto the existing tables.
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			// The five arguments map one-to-one onto SetRoomItemReq fields.
			var req = new SetRoomItemReq() {
				roomStorageDataId = roomStorageDataId,
				roomDataId = roomDataId,
				keyRoomItemDataId = keyRoomItemDataId,
				positionX = positionX,
				positionY = positionY,
			};

			AppMsgPackDataApi.Post(SetRoomItemUrl, req, _Callback, onError);
		}

		/// <summary>
		/// <para>ルームアイテム(ポスター)にカードを貼る</para>
		/// </summary>
		/// <param name="keyRoomItemDataId">ルームアイテムデータID</param>
		/// <param name="objectId">カードデータID</param>
		public static void SetPoster(int keyRoomItemDataId, int roomDataId, int objectId, Action<SetRoomPosterRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			// Only the returned cardData is replaced, so the other cached cards stay.
			Action<SetRoomPosterRes> _Callback = (res) => {
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			var req = new SetPosterReq() {
				keyRoomItemDataId = keyRoomItemDataId,
				roomDataId = roomDataId,
				objectId = objectId,
			};

			AppMsgPackDataApi.Post(SetPosterUrl, req, _Callback, onError);
		}


		/// <summary>
		/// <para>ルーム内にあるアイテムを移動させる</para>
		/// </summary>
		public static void MoveRoomItem(int roomItemDataId, int positionX, int positionY, Action<MoveRoomItemRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			// No table is cleared before the returned items are registered, unlike the placement
			// and storage-return calls.
			Action<MoveRoomItemRes> _Callback = (res) => {
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			var req = new MoveRoomItemReq() {
				roomItemDataId = roomItemDataId,
				positionX = positionX,
				positionY = positionY,
			};

			AppMsgPackDataApi.Post(MoveRoomItemUrl, req, _Callback, onError);
		}

		/// <summary>
		/// <para>ルーム内にあるアイテムをストレージ内の同じアイテムに入れ替える</para>
		/// </summary>
		public static void ChangeRoomItem(int roomItemDataId, int objectType, int objectId, Action<ChangeRoomItemRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<ChangeRoomItemRes> _Callback = (res) => {
				// Registers the two arrays one at a time rather than the whole reply, and clears
				// nothing beforehand.
				Rdb.Instance.RegistrationDataAtLocalDB(res.roomItemDataList);
				Rdb.Instance.RegistrationDataAtLocalDB(res.roomStorageDataList);
		
				callback.Invoke(res);
			};
			var req = new ChangeRoomItemReq() {
				roomItemDataId = roomItemDataId,
				objectType = objectType,
				objectId = objectId,
			};

			AppMsgPackDataApi.Post(ChangeRoomItemUrl, req, _Callback, onError);
		}

		/// <summary>
		/// <para>ルームアイテムをストレージに戻す</para>
		/// </summary>
		public static void BackStorageRoomItem(int roomItemDataId, Action<BackStorageRoomItemRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<BackStorageRoomItemRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<RoomDetailRecord>();

				// > 戻すアイテム登録前に削除する
				Rdb.Instance.DeleteList<RoomItemDataRecord>(res.roomItemDataList);

				// Storage and card lists may be null or empty in the reply; registration is then
				// skipped, while the item deletion above runs regardless.
				if (!CollectionUtil.IsNullOrEmpty(res.roomStorageDataList)) {
					Rdb.Instance.RegistrationDataAtLocalDB(res.roomStorageDataList);
				}

				if (!CollectionUtil.IsNullOrEmpty(res.cardDataList)) {
					Rdb.Instance.RegistrationDataAtLocalDB(res.cardDataList);
				}

				callback.Invoke(res);
			};
			var req = new BackStorageRoomItemReq() { roomItemDataId = roomItemDataId };
			AppMsgPackDataApi.Post(BackStorageRoomItemUrl, req, _Callback, onError);
		}

		/// <summary>
		/// <para>ルームを「いいね」する</para>
		/// </summary>
		public static void LikeRoom(int toUserId, Action<SetRoomDataRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<SetRoomDataRes> _Callback = (res) => {
				// Nothing from the reply is registered; only the detail table is cleared, so room
				// details have to be fetched again before they can be read from the cache.
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				callback.Invoke(res);
			};
			var _req = new LikeRoomReq() { toUserId = toUserId };
			AppMsgPackDataApi.Post(LikeRoomUrl, _req, _Callback, onError);
		}

		/// <summary>
		/// <para>売却</para>
		/// </summary>
		/// <param name="roomStorageDataId">ルームストレージID</param>
		/// <param name="sellNum">売却アイテム数</param>
		public static void SellRoomItem(int roomStorageDataId, int sellNum, Action<SellRoomItemRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<SellRoomItemRes> _Callback = (res) => {
				// Clears every UserDataRecord row; the reply itself carries only the updated
				// storage entry, and that entry is what gets registered.
				Rdb.Instance.DeleteAll<UserDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			var _req = new SellRoomItemReq() {
				roomStorageDataId = roomStorageDataId,
				num = sellNum,
			};
			AppMsgPackDataApi.Post(SellRoomItemUrl, _req, _Callback, onError);			
		}

		/// <summary>
		/// <para>コインでルームの数を拡張する</para>
		/// </summary>
		public static void ExpandRoomNumCoin(Action<ExpandRoomNumRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<ExpandRoomNumRes> _Callback = (res) => {
				// Expansion and detail tables are emptied; the reply's roomUserData, roomData and
				// expandRoom are then registered, the first two without a prior delete of their
				// tables.
				Rdb.Instance.DeleteAll<ExpandRoomRecord>();
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(ExpandRoomNumCoinUrl, _Callback, onError);
		}
		/// <summary>
		/// <para>マネーでルームの数を拡張する</para>
		/// </summary>
		public static void ExpandRoomNumMoney(Action<ExpandRoomNumRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			Action<ExpandRoomNumRes> _Callback = (res) => {
				// Same cache handling as ExpandRoomNumCoin; only the endpoint differs.
				Rdb.Instance.DeleteAll<ExpandRoomRecord>();
				Rdb.Instance.DeleteAll<RoomDetailRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(ExpandRoomNumMoneyUrl, _Callback, onError);
		}
		/// <summary>
		/// <para>コインでストレージを拡張する</para>
		/// </summary>
		public static void ExpandRoomStorageCoint(Action<ExpandRoomStorageRes> callback, Action<IEnumerable<TelvonexResError>> onError) {
			// The cleared expansion and room user records are refilled from the response.
			Action<ExpandRoomStorageRes> _Callback = (res) => {
				Rdb.Instance.DeleteAll<ExpandStorageRecord>();
				Rdb.Instance.DeleteAll<RoomUserDataRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			// Posts without a body, like the other expansion calls.
			AppMsgPackDataApi.Post(ExpandRoomStorageCointUrl, _Callback, onError);
		}

		/// <summary>
		/// <para>ルーム、ストレージの拡張情報を取得する</para>
		/// </summary>
		public static void GetRoomExpandInfo(Action<GetRoomExpandInfoRes> callback) {
			Action<GetRoomExpandInfoRes> _Callback = (res) => {
				// Both expansion tables are cleared before the reply is registered; GetMyRoomInfo
				// resets these same two tables.
				Rdb.Instance.DeleteAll<ExpandRoomRecord>();
				Rdb.Instance.DeleteAll<ExpandStorageRecord>();
				Rdb.Instance.RegistrationDataAtLocalDB(res);
				callback.Invoke(res);
			};
			AppMsgPackDataApi.Post(GetRoomExpandInfoUrl, _Callback);
		}
	}
}
