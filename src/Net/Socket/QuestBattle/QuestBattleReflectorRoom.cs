/*
 * Wraps one quest battle reflector room. Room join events and shared-storage updates are turned
 * into typed responses and merged into the QuestBattleDataManager lists, and only then are the
 * public callbacks raised. Outgoing actions (attacks, card skills, arts, retire and continue) go
 * out through EmitServer to URLs from ToEmitServerUrl, with parameters in the query string and an
 * empty body. Per-user shared data is written and read through shared storage under one event
 * name, keyed by user ID. Changes to it arrive at the handler attached in the constructor.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using Alice.Manager.QuestBattle;
	using Alice.Net.Common;
	using Alice.Net.Socket.QuestBattle.Response;
	using Aries.Reflector;
	using LitJson;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
using RenvaNix.Core.Extension;
using RenvaNix.Util;

	public class QuestBattleReflectorRoom : VenusReflectorRoom
	{
		//==========================================================================================
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="ns">名前空間</param>
		/// <param name="id">ID</param>
		/// <param name="con">接続用のオブジェクト</param>
		public QuestBattleReflectorRoom(string ns, string id, ReflectorConnection con) : base(ns, id, con)
		{
			//ユーザーの変更通知は即時streamが来るので、自分が登録できていいないstreamが来てしまう
			//castによる通知にしているのを修正
			string eventName = QuestBattleSocketSharedStorageEvent.SharedFromUser.ToEventName();
			// Raw messages for the SharedFromUser event name are routed straight to
			// OnQuestChangeSharedFromUser, which parses the string itself.
			con.Attach(eventName, OnQuestChangeSharedFromUser);

			// ルームへの参加イベントを登録.
			OnJoin += OnQuestRoomJoinMe;
			// Both join events from the base room pass through local handlers first. These parse
			// the payload, and for other members also update the member list, before forwarding to
			// the public callbacks.
			OnMemberJoin += OnQuestRoomJoinMember;
		}
		//==========================================================================================
		/// <summary>
		/// ルーム参加本人通知.
		/// </summary>
		public System.Action<QuestBattleJoinRoomMeRes> OnJoinRoomMe { internal get; set; }

		/// <summary>
		/// ルーム参加メンバー通知.
		/// </summary>
		public System.Action<QuestBattleJoinRoomMemberRes> OnJoinRoomMember { internal get; set; }

		/// <summary>
		/// 他ユーザー情報更新イベント.
		/// </summary>
		public System.Action<QuestBattleSharedFromUserRes> OnChangeSharedFromUser { internal get; set; }

		/// <summary>
		/// QuestRoomへの参加.
		/// </summary>
		/// <param name="json">Json.</param>
		private void OnQuestRoomJoinMe(JsonData json)
		{
			Debug.Log("###QuestBattleReflectorRoom_OnQuestRoomJoinMe()".WithColor("silver"));
			// A message without a payload key is ignored and no callback fires.
			if (json.Keys.Contains("payload")) {
				string response = json["payload"].GetString();
				// The payload is itself a JSON string, so it is mapped a second time into the
				// typed response.
				QuestBattleJoinRoomMeRes res = JsonMapper.ToObject<QuestBattleJoinRoomMeRes>(response);
				if (OnJoinRoomMe != null) {
					OnJoinRoomMe(res);
				}
			}
		}

		/// <summary>
		/// QuestRoom参加者情報のレスポンス.
		/// </summary>
		/// <param name="json">Json.</param>
		private void OnQuestRoomJoinMember(string uuid, JsonData json)
		{
			if (json.Keys.Contains("payload")) {
				string response = json["payload"].GetString();
				QuestBattleJoinRoomMemberRes res = JsonMapper.ToObject<QuestBattleJoinRoomMemberRes>(response);
				
				var newMember = new Alice.Data.QuestBattle.QuestBattleMemberRecord(res.member);
				// Members are matched by memberRank, so one rank slot holds at most one current
				// member. If no record has this rank, oldMember is null and the member is handled as new.
				var oldMember = QuestBattleDataManager.Instance.QuestBattleGuildMember.FirstOrDefault((m) => m.memberRank == newMember.memberRank);
				// There are three cases: no record at this rank, a different user at this rank, or
				// the same user. For example, if rank 2 is held by user 10 and a join arrives for
				// user 20 at rank 2, user 10's record is flagged as retired and changed, and then
				// user 20 is stored.
				if (oldMember == null || newMember.userId != oldMember.userId)
				{
					if (oldMember != null)
					{
						oldMember.isRetire = true;
						oldMember.isChangedMember = true;
					}
					
					// If a record already exists for this user with guildDataId 1, it is refreshed
					// with LoadSameMember instead of adding a second record. Otherwise the new
					// record is appended.
					var protect = QuestBattleDataManager.Instance.QuestBattleGuildMember.FirstOrDefault((m) => m.guildDataId == 1 && m.userId == newMember.userId);
					if (protect != null)
					{
						protect.LoadSameMember(newMember);
					}
					else
					{
						QuestBattleDataManager.Instance.QuestBattleGuildMember.Add(newMember);
					}
				}
				else
				{
					// The same user returning to the same rank is reloaded in place, so no record
					// is added or flagged.
					oldMember.LoadSameMember(newMember);
				}

				// Subscribers are called after the member list has changed, so they can read the
				// updated list.
				if (OnJoinRoomMember != null) {
					OnJoinRoomMember(res);
				}
			}
		}
		//==========================================================================================
		/// <summary>
		/// 1vs1で敵を攻撃する.
		/// </summary>
		/// <param name="ownTargetMemberRank">自身の対象者</param>
		/// <param name="enemyTargetMemberRank">攻撃する対象者</param>
		public void AttackPlayer(int ownTargetMemberRank, int enemyTargetMemberRank)
		{
			// A single target is wrapped in a one-element list so that one-on-one and multi-target
			// attacks share the request built by AttackPlayerMulti.
			var enemyTargetMemberRankList = new List<int>()
			{
				enemyTargetMemberRank
			};
			AttackPlayerMulti(enemyTargetMemberRankList);
		}

		/// <summary>
		/// 1vsMをプレイヤーを攻撃する.
		/// </summary>
		/// <param name="enemyTargetMemberRankList">攻撃する対象者</param>
		public void AttackPlayerMulti(List<int> enemyTargetMemberRankList)
		{
			// Ranks are joined with commas, so [3, 5] gives "3,5". An empty list gives an empty
			// string, and nothing is sent.
			var enemyTargetMemberRanks = string.Join(",", enemyTargetMemberRankList.Select((e) => e.ToString()).ToArray());
			if (string.IsNullOrEmpty(enemyTargetMemberRanks)) return;

			string param = StringUtil.GetUrlParam(
				"enemyTargetMemberRanks", enemyTargetMemberRanks
				);
			// Parameters follow a "?" in the URL, and the request body stays empty.
			EmitServer(QuestBattleSocketEmitServerUrl.AttackPlayerMulti.ToEmitServerUrl() + "?" + param, string.Empty);
		}

		/// <summary>
		/// ユーザーをリタイアさせる.
		/// </summary>
		public void UserRetire()
		{
			EmitServer(QuestBattleSocketEmitServerUrl.UserRetire.ToEmitServerUrl(), string.Empty);
		}

		/// <summary>
		/// クエスト進行を再開する.
		/// </summary>
		public void QuestContinue()
		{
			EmitServer(QuestBattleSocketEmitServerUrl.QuestContinue.ToEmitServerUrl(), string.Empty);
		}

		/// <summary>
		/// カード乱舞の実行.
		/// </summary>
		/// <param name="cardDataId">カードデータId.</param>
		/// <param name="ownTargetMemberRank">自身の対象者.</param>
		/// <param name="enemyTargetMemberRank">攻撃する対象者.</param>
		public void SkillExecPlayer(int cardDataId, int ownTargetMemberRank, int enemyTargetMemberRank)
		{
			string param = StringUtil.GetUrlParam(
				"cardDataId", cardDataId,
				"ownTargetMemberRank", ownTargetMemberRank,
				"enemyTargetMemberRank", enemyTargetMemberRank
				);
			EmitServer(
				QuestBattleSocketEmitServerUrl.SkillExecPlayer.ToEmitServerUrl() + "?" + param, string.Empty);
		}

		/// <summary>
		/// 必殺技の実行.
		/// </summary>
		/// <param name="artMstId">必殺技Id.</param>
		public void ArtPreparePlayer(int artMstId)
		{
			// The art ID is sent under the query name artId.
			string param = StringUtil.GetUrlParam(
				"artId", artMstId
				);
			EmitServer(
				QuestBattleSocketEmitServerUrl.ArtPreparePlayer.ToEmitServerUrl() + "?" + param, string.Empty);
		}

		//==========================================================================================
		/// <summary>
		/// Sets the shared from user.
		/// </summary>
		/// <param name="data">Data.</param>
		public void SetSharedFromUser(QuestBattleSharedFromUserRes data)
		{
			// The whole response is serialized as the stored value. GetSharedFromUser builds its
			// key with the same format, so userId 42 is written and read under "42".
			SetSharedStorage(
				event_name: QuestBattleSocketSharedStorageEvent.SharedFromUser.ToEventName(),
				key: string.Format( "{0}" , data.user.userId ),//格納キーはユーザーIDとする
				value: JsonMapper.ToJson(data)
			);
		}

		/// <summary>
		/// 他ユーザー情報の取得.
		/// </summary>
		/// <param name="userId">ユーザーID.</param>
		public void GetSharedFromUser(int userId)
		{
			GetSharedStorage(
				event_name: QuestBattleSocketSharedStorageEvent.SharedFromUser.ToEventName(),
				key: string.Format("{0}", userId)
			);
		}

		/// <summary>
		/// 他ユーザー情報更新の受信.
		/// </summary>
		/// <param name="szResponse">json化する前のレスポンス文字列.</param>
		void OnQuestChangeSharedFromUser(string szResponse)
		{
			string fromUuid;
			JsonData json = Aries.Reflector.JsonUtility.ResponseToJson(szResponse, out fromUuid);

			if (json.Keys.Contains("value"))
			{
				// A JSON null under value ends handling with no data change and no callback.
				if (json["value"] == null)
					return;

				string stValue = json["value"].GetString();
				QuestBattleSharedFromUserRes res = null;
				// If the value string is null, res stays null, no record changes, and subscribers
				// still receive null.
				if (stValue != null)
				{
					res = JsonMapper.ToObject<QuestBattleSharedFromUserRes>(stValue);

					//自分のデータ更新
					var objTarget = QuestBattleDataManager.Instance.
									   QuestBattleSharedFromUser.
									   FirstOrDefault (r => r.userId == res.user.userId );

					// Records are matched by userId. An existing record takes only the new
					// enemyTargetMemberRank and keeps its other fields, while an unknown user's
					// record is added whole.
					if (objTarget != null)
					{
						objTarget.enemyTargetMemberRank = res.user.enemyTargetMemberRank;
					}
					else
					{
						//追加してなかったら追加する
						QuestBattleDataManager.Instance.
									   QuestBattleSharedFromUser.
									   Add(res.user);
					}
				}

				if (OnChangeSharedFromUser != null)
					OnChangeSharedFromUser(res);
			}
		}
        //==========================================================================================
	}
}
