/*
 * Static wrappers for the friend relationship endpoints. Each method builds one request object,
 * chooses a path literal and a response type, and hands these with the caller's callbacks to
 * AppMsgPackDataApi.Post with a final false argument; no method touches shared state. Most calls
 * come in pairs. The plain form decodes into RelationShipDataListRes or SetRelationDataRes, whose
 * data is RelationShipDataRecord, while the Alice form decodes the same path into
 * RelationshipDataRes or SetRelationDataAliceRes, built on RelationShipRecord.
 */
using Alice.Data.RelationShip;
using Alice.Net.Http.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
namespace Alice.Net.Http.RelationShip
{
	public class RelationShipApi
	{
		/// <summary>
		/// Reply for the plain block, delete, unblock, accept and register calls; relationshipData
		/// holds a single RelationShipDataRecord.
		/// </summary>
		[MsgpackTypemap]
		public class SetRelationDataRes : AppResBase
		{
			public bool success;
			public string message;
			public RelationShipDataRecord relationshipData;
		}
		/// <summary>
		/// Alice-form counterpart of SetRelationDataRes with the same success and message fields,
		/// but relationshipData is a single RelationShipRecord.
		/// </summary>
		[MsgpackTypemap]
		public class SetRelationDataAliceRes : AppResBase
		{
			public bool success;
			public string message;
			public RelationShipRecord relationshipData;
		}
		/// <summary>
		/// Each method passes its path as a string literal equal to one of these constants, so a
		/// path change has to be made inside the method as well.
		/// </summary>
		private const string RelationShipDataListUrl = "/api/relationship/get_relationship_data";
		private const string SetRelationShipDataListUrl = "/api/relationship/register_new_friend_request";
		private const string BlockRelationShipDataListUrl = "/api/relationship/block_friend_request";
		private const string SetDeleteRelationUrl = "/api/relationship/delete_friend_request";
		private const string GetFindUserDataByPlayerIdUrl = "/api/relationship/get_search_friend_data";
		private const string GetFriendPassNumberUrl = "/api/relationship/generate_pass_number";
		private const string CheckFriendPassNumberUrl = "/api/relationship/input_pass_number";
		private const string SetUnblockPlayerUrl = "/api/relationship/unblock_friend_request";
		private const string GetRecommendFriendUrl = "/api/relationship/get_recommendation_relationship_data";
		private const string AcceptFriendUrl = "/api/relationship/accept_friend_request";
		/// <summary>
		/// Holds the same path as SetRelationShipDataListUrl; three methods post to this register
		/// endpoint.
		/// </summary>
		private const string RegisterNewFriendUrl = "/api/relationship/register_new_friend_request";
		public static bool done;
		/// <summary>
		/// Wraps the array of relationship kinds using the string[] constructor, which leaves
		/// targetUserId at 0 and the single-string relationship property null.
		/// </summary>
		public static void GetRelationDataList(string[] relationship, Action<RelationShipDataListRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(relationship);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipDataListRes>("/api/relationship/get_relationship_data", requestBody, onSuccess, onError, false);
		}
		/// <summary>
		/// Sends the same request to the same path as GetRelationDataList, but decodes the reply as
		/// RelationshipDataRes, which adds relationshipMaxNum and relationshipNum.
		/// </summary>
		public static void GetRelationDataListAlice(string[] relationship, Action<RelationshipDataRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(relationship);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationshipDataRes>("/api/relationship/get_relationship_data", requestBody, onSuccess, onError, false);
		}
		/// <summary>
		/// Searches by player id using RelationShipGetUserDataReq rather than
		/// RelationShipDataListReq, and reads the reply as RelationshipDataRes.
		/// </summary>
		public static void GetFindUserDataByPlayerId(int playerId, Action<RelationshipDataRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipGetUserDataReq requestBody = new RelationShipGetUserDataReq(playerId);
			AppMsgPackDataApi.Post<RelationShipGetUserDataReq, RelationshipDataRes>("/api/relationship/get_search_friend_data", requestBody, onSuccess, onError, false);
		}
		/// <summary>
		/// Takes no input, so it posts a bare AppReqBase; the number comes back in
		/// RelationShipPassNumberRes.passNumber.
		/// </summary>
		public static void GetFriendPassNumber(Action<RelationShipPassNumberRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			AppMsgPackDataApi.Post<AppReqBase, RelationShipPassNumberRes>("/api/relationship/generate_pass_number", new AppReqBase(), onSuccess, onError, false);
		}
		/// <summary>
		/// Sends the entered number in FriendPassDataReq.friendPass and reads the matching data as
		/// RelationshipDataRes.
		/// </summary>
		public static void CheckFriendPassNumber(int friendPassNum, Action<RelationshipDataRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			FriendPassDataReq requestBody = new FriendPassDataReq(friendPassNum);
			AppMsgPackDataApi.Post<FriendPassDataReq, RelationshipDataRes>("/api/relationship/input_pass_number", requestBody, onSuccess, onError, false);
		}
		/// <summary>
		/// Posts targetUserId to the register path, as RegistFriendRelation does, but decodes the
		/// reply into CommonRes instead of SetRelationDataRes.
		/// </summary>
		public static void SetRelationData(int targetUserId, Action<CommonRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, CommonRes>("/api/relationship/register_new_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// Both callbacks default to null here and in the Alice form, while every other method
		/// requires them to be passed as arguments.
		/// </summary>
		public static void BlockRelationData(int targetUserId, Action<RelationShipApi.SetRelationDataRes> onFinish = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataRes>("/api/relationship/block_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// Same body and path as BlockRelationData, with SetRelationDataAliceRes as the decoded
		/// reply.
		/// </summary>
		public static void BlockRelationDataAlice(int targetUserId, Action<RelationShipApi.SetRelationDataAliceRes> onFinish = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataAliceRes>("/api/relationship/block_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// The body carries only targetUserId, and both relationship properties stay null.
		/// </summary>
		public static void SetDeleteRelation(int targetUserId, Action<RelationShipApi.SetRelationDataRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataRes>("/api/relationship/delete_friend_request", requestBody, onFinish, onError, false);
		}
		public static void SetDeleteRelationAlice(int targetUserId, Action<RelationShipApi.SetRelationDataAliceRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataAliceRes>("/api/relationship/delete_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// Uses the same body as the block call, with the unblock path and the plain reply type.
		/// </summary>
		public static void SetUnblockRelation(int targetUserId, Action<RelationShipApi.SetRelationDataRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataRes>("/api/relationship/unblock_friend_request", requestBody, onFinish, onError, false);
		}
		public static void SetUnblockRelationAlice(int targetUserId, Action<RelationShipApi.SetRelationDataAliceRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataAliceRes>("/api/relationship/unblock_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// The parameterless constructor leaves targetUserId at 0 and both relationship properties
		/// null, so the body holds only these defaults plus the AppReqBase fields.
		/// </summary>
		public static void GetRecommendRelation(Action<RelationShipDataListRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq();
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipDataListRes>("/api/relationship/get_recommendation_relationship_data", requestBody, onSuccess, onError, false);
		}
		public static void GetRecommendRelationAlice(Action<RelationshipDataRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq();
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationshipDataRes>("/api/relationship/get_recommendation_relationship_data", requestBody, onSuccess, onError, false);
		}
		/// <summary>
		/// Posts targetUserId to the accept path; this call and AcceptFriendRelationAlice differ
		/// only in reply type.
		/// </summary>
		public static void AcceptFriendRelation(int targetUserId, Action<RelationShipApi.SetRelationDataRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataRes>("/api/relationship/accept_friend_request", requestBody, onFinish, onError, false);
		}
		/// <summary>
		/// One of three callers of the register path, alongside SetRelationData and
		/// RegistFriendRelationAlice, and each decodes a different reply type.
		/// </summary>
		public static void RegistFriendRelation(int targetUserId, Action<RelationShipApi.SetRelationDataRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataRes>("/api/relationship/register_new_friend_request", requestBody, onFinish, onError, false);
		}
		public static void AcceptFriendRelationAlice(int targetUserId, Action<RelationShipApi.SetRelationDataAliceRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataAliceRes>("/api/relationship/accept_friend_request", requestBody, onFinish, onError, false);
		}
		public static void RegistFriendRelationAlice(int targetUserId, Action<RelationShipApi.SetRelationDataAliceRes> onFinish, Action<IEnumerable<TelvonexResError>> onError)
		{
			RelationShipDataListReq requestBody = new RelationShipDataListReq(targetUserId);
			AppMsgPackDataApi.Post<RelationShipDataListReq, RelationShipApi.SetRelationDataAliceRes>("/api/relationship/register_new_friend_request", requestBody, onFinish, onError, false);
		}
	}
}
