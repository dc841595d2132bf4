/*
 * Drives a quest battle session through the server, with one static MessagePack POST per step. The
 * steps are: reading stage info, art and deck data; initializing or joining a stage; reloading the
 * deck; starting and clearing waves; and finalizing. Most success handlers copy reply fields into
 * the QuestBattleDataManager singleton or register user data in Rdb. Each handler is combined with
 * the caller's callback, so that state is written before the callback reads it. WaveStart writes
 * into the general object that GetInfo stores, so GetInfo has to run first. Errors reach onError
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using Aries.Http;

using Alice.Core;
using Alice.Data.Card;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.Net.Http.Common;


using RenvaNix.Core.Local;

using MsgPack;
using MsgPack.Serialization;


namespace Alice.Net.Http.QuestBattle
{
    /// <summary>
    /// クエストバトルAPI.
    /// </summary>
    public class QuestBattleApi
    {
        const string ChangeAiModeUrl = "/api/quest_battle/change_ai_mode";

		const string GetArtListUrl = "/api/quest_battle/get_art_list";

        const string GetCurrentDeckDataUrl = "/api/quest_battle/get_current_deck_data";

		const string GetInfoUrl = "/api/quest_battle/get_info";

		const string InitializeStageUrl = "/api/quest_battle/initialize_stage";

		const string JoinStageUrl = "/api/quest_battle/join_stage";

		const string ReloadDeckUrl = "/api/quest_battle/reload_deck";

        const string QuestContinueUrl = "/api/quest_battle/quest_continue";

        const string FinalizeStageForUserUrl = "/api/quest_battle/finalize_stage_for_user";

        const string WaveClearUrl = "/api/quest_battle/wave_clear";

		const string WaveStartUrl = "/api/quest_battle/wave_start";

		const string GetPlayerMemberInfoUrl = "/api/quest_battle/get_player_member_info";
		
        /// <summary>
        /// クエストバトルモドキAI制御切り替え
        /// </summary>
        public static void ChangeAiMode(
            int isAi,
            Action<QuestBattleChangeAiModeRes> callback,
            Action<IEnumerable<TelvonexResError>> onError)
        {
            // isAi is an int sent unchanged. Nothing is cached, and callback goes straight to
            // Post.
            var req = new QuestBattleChangeAiModeReq();
            req.isAi = isAi;

            AppMsgPackDataApi.Post<QuestBattleChangeAiModeReq, QuestBattleChangeAiModeRes>(
                ChangeAiModeUrl,
                req,
                callback,
                onError);
        }

		/// <summary>
		/// 必殺技一覧情報を取得
		/// </summary>
		public static void GetArtList(
			Action<QuestBattleGetArtListRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			// Stores userArt on the data manager. Delegate.Combine invokes this before callback,
			// so the callback can read it there.
			Action<QuestBattleGetArtListRes> orgSuccess = res =>
			{
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleUserArt = res.userArt;
			};

			QuestBattleGetArtListReq req = new QuestBattleGetArtListReq();

			AppMsgPackDataApi.Post<QuestBattleGetArtListReq, QuestBattleGetArtListRes>(
                GetArtListUrl,
                req,
                (Action<QuestBattleGetArtListRes>)Delegate.Combine(orgSuccess, callback),
                onError);
		}

        /// <summary>
        /// カード情報を取得
        /// </summary>
        public static void GetCurrentDeckData(
            Action<QuestBattleGetCurrentDeckDataRes> callback,
            Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<QuestBattleGetCurrentDeckDataRes> orgSuccess = res =>
            {
                // Overwrites QuestBattleCard. GetInfo and ReloadDeck write the same property, so
                // whichever reply is handled last decides its value.
                AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleCard = res.card;
            };

            QuestBattleGetCurrentDeckDataReq req = new QuestBattleGetCurrentDeckDataReq();

            AppMsgPackDataApi.Post<QuestBattleGetCurrentDeckDataReq, QuestBattleGetCurrentDeckDataRes>(
                GetCurrentDeckDataUrl,
                req,
                (Action<QuestBattleGetCurrentDeckDataRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }

		/// <summary>
		/// ステージ情報を取得
		/// </summary>
		public static void GetInfo(
			Action<QuestBattleGetInfoRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			Action<QuestBattleGetInfoRes> orgSuccess = res =>
			{
				// res.art is copied into a new list with ToList, which throws if art is null, so
				// the reply must carry it. The other fields are assigned by reference.
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleArt = res.art.ToList();
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleCard = res.card;
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleEnemyReward = res.enemyReward;
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleEnemySkill = res.enemySkill;
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGeneral = res.general;
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuild = res.guild;
                // Guild members go through SetGuildMember rather than a plain property assignment.
                AriesSingleton<QuestBattleDataManager>.Instance.SetGuildMember(res.member);
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle = res.questData;
			};

			QuestBattleGetInfoReq req = new QuestBattleGetInfoReq();

			AppMsgPackDataApi.Post<QuestBattleGetInfoReq, QuestBattleGetInfoRes>(
				GetInfoUrl,
				req,
				(Action<QuestBattleGetInfoRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}

		public static void GetPlayerMemberInfo(
			Action<QuestBattleGetPlayerMemberInfoRes> callback,
			Action<IEnumerable<TelvonexResError>> onError
			)
		{
			// Sends an empty request and passes the reply straight to callback without caching.
			QuestBattleGetPlayerMemberInfoReq req = new QuestBattleGetPlayerMemberInfoReq();
			AppMsgPackDataApi.Post<QuestBattleGetPlayerMemberInfoReq, QuestBattleGetPlayerMemberInfoRes>(
				GetPlayerMemberInfoUrl,
				req,
				callback,
				onError);
		}
		
        /// <summary>
        /// ステージに入る
        /// </summary>
		/// <param name='deckDataId'>deck data id</param>
		public static void InitializeStage(
			int questStageMstId,
			int joinStatus,
			int deckDataId,
			int joinType,
			Action<QuestBattleInitializeStageRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			// Stores the room data on the data manager and registers the reply's user record in
			// Rdb before callback runs.
			Action<QuestBattleInitializeStageRes> orgSuccess = res =>
			{
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleRoom = res.questRoomData;
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
			};

				// The request is filled from the four parameters unchanged.
				var req = new QuestBattleInitializeStageReq();
				req.questStageMstId = questStageMstId;
				req.joinStatus = joinStatus;
				req.deckDataId = deckDataId;
				req.joinType = joinType;

			AppMsgPackDataApi.Post<QuestBattleInitializeStageReq, QuestBattleInitializeStageRes>(
				InitializeStageUrl,
				req,
				(Action<QuestBattleInitializeStageRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}

        /// <summary>
        /// ステージに入る
        /// </summary>
        public static void InitializeStageForDebug(
            int questStageMstId,
            int joinStatus,
            Action<QuestBattleInitializeStageRes> callback,
            Action<IEnumerable<TelvonexResError>> onError)
        {
            // Uses the debug request type, which carries only stage id and join status, but posts
            // to the same InitializeStageUrl. Unlike InitializeStage, it stores only the room data
            // and does not register userData.
            Action<QuestBattleInitializeStageRes> orgSuccess = res =>
            {
                AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleRoom = res.questRoomData;
            };

            var req = new QuestBattleInitializeStageForDebugReq();
            req.questStageMstId = questStageMstId;
            req.joinStatus = joinStatus;

            AppMsgPackDataApi.Post<QuestBattleInitializeStageForDebugReq, QuestBattleInitializeStageRes>(
                InitializeStageUrl,
                req,
                (Action<QuestBattleInitializeStageRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }

		/// <summary>
		/// 参戦する
		/// </summary>
		/// <param name='battleNum'>colosseum mode</param>
		/// <param name='questDataId'>quest data id</param>
		/// <param name='deckDataId'>deck data id</param>
		public static void JoinStage(
			int battleNum,
			int questDataId,
			int deckDataId,
			Action<QuestBattleJoinStageRes> callback,
			Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Registers the user record returned by the join in Rdb before callback runs.
			Action<QuestBattleJoinStageRes> orgSuccess = res =>
			{
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
			};

			var req = new QuestBattleJoinStageReq();
            // battleNum, questDataId and deckDataId are copied into the request without checks.
            req.battleNum = battleNum;
			req.questDataId = questDataId;
			req.deckDataId = deckDataId;

			AppMsgPackDataApi.Post<QuestBattleJoinStageReq, QuestBattleJoinStageRes>(
                JoinStageUrl,
                req,
                (Action<QuestBattleJoinStageRes>)Delegate.Combine(orgSuccess, callback),
                onError);
		}

		/// <summary>
		/// デッキをリロードする（カードを引き直す）
		/// </summary>
		public static void ReloadDeck(
			Action<QuestBattleReloadDeckRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			Action<QuestBattleReloadDeckRes> orgSuccess = res =>
			{
				// Replaces QuestBattleCard with the newly drawn cards before the SP charge below.
				AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleCard = res.card;
				// FindOwn's result is used without a null check. The player's own member model
				// must already be in the repository when the reload reply arrives.
				QuestBattleMemberModel member = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
				// Deducts from the local member model the SP the server reports as spent on this
				// reload. For example, a usedSp of 3 is passed to UseSp as 3.
				member.UseSp(res.reloadDeckInfo.usedSp);
			};

			QuestBattleReloadDeckReq req = new QuestBattleReloadDeckReq();

			AppMsgPackDataApi.Post<QuestBattleReloadDeckReq, QuestBattleReloadDeckRes>(
				ReloadDeckUrl,
				req,
				(Action<QuestBattleReloadDeckRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}

        public static void WaveStart(
			int waveMstId,
			Action<QuestBattleWaveStartRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<QuestBattleWaveStartRes> orgSuccess = res =>
            {
                // Writes only endTime into the existing QuestBattleGeneral object. The object must
                // already have been stored by GetInfo, and its other fields keep their earlier
                // values.
                AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGeneral.endTime = res.endTime;
            };

		    var req = new QuestBattleWaveStartReq();
		    // The wave id goes into currentQuestWaveMstId, the same field WaveClear fills.
		    req.currentQuestWaveMstId = waveMstId;

            AppMsgPackDataApi.Post<QuestBattleWaveStartReq, QuestBattleWaveStartRes>(
                WaveStartUrl,
                req,
                (Action<QuestBattleWaveStartRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }

		/// <summary>
		/// ウェーブをクリアする
		/// </summary>
		/// <param name='waveMstId'>wave master id</param>
		public static void  WaveClear(
			int waveMstId,
			Action<QuestBattleWaveClearRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			// Empty. Clearing a wave stores nothing locally; Combine returns this handler alone
			// when callback is null.
			Action<QuestBattleWaveClearRes> orgSuccess = res =>
			{
			};

			var req = new QuestBattleWaveClearReq();
			req.currentQuestWaveMstId = waveMstId;

			AppMsgPackDataApi.Post<QuestBattleWaveClearReq, QuestBattleWaveClearRes>(
				WaveClearUrl,
				req,
				(Action<QuestBattleWaveClearRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}

		/// <summary>
		/// ユーザーのステージを終了する
		/// </summary>
		public static void  FinalizeStageForUser(
			Action<QuestBattleFinalizeStageForUserRes> callback,
			Action<IEnumerable<TelvonexResError>> onError)
		{
			// Empty. Finalizing stores nothing locally and leaves the data manager's state as it
			// was.
			Action<QuestBattleFinalizeStageForUserRes> orgSuccess = res =>
			{
			};

			// The request is sent with no fields set.
			var req = new QuestBattleFinalizeStageForUserReq();

			AppMsgPackDataApi.Post<QuestBattleFinalizeStageForUserReq, QuestBattleFinalizeStageForUserRes>(
				FinalizeStageForUserUrl,
				req,
				(Action<QuestBattleFinalizeStageForUserRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}
	}
}
