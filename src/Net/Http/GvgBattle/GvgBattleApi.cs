/*
 * Sends the guild battle requests to the server and copies each response into shared client state.
 * Each public static method builds a request object and defines an internal handler that writes
 * response data into the GvgBattleDataManager singleton or into the player's own member model from
 * GvgBattleGuildMemberModelRepository. It then posts through AppMsgPackDataApi.Post with that
 * handler combined with the caller's callback. Because delegate combination invokes handlers in
 * order, the internal handler runs first, so the caller's callback already sees the updated shared
 * state. Several methods write the same manager fields, and whichever response arrives last
 * decides what those fields hold.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using Aries.Common;
using Aries.Http;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;

namespace Alice.Net.Http.GvgBattle
{
    /// <summary>
    /// ギルメダ卓戦 通信管理クラス
    /// </summary>
    public class GvgBattleApi
    {
        /// <summary>
        /// Ai駒切り替え
        /// </summary>
        private const string ChangeAiModeUrl = "/api/gvg/change_ai_mode";

        /// <summary>
        /// デッキ交換
        /// </summary>
        private const string ChangeDeckPlayerUrl = "/api/gvg/change_deck_player";

        /// <summary>
        /// アート一覧情報取得
        /// </summary>
        private const string GetArtListUrl = "/api/gvg/get_art_list";

        /// <summary>
        /// 対戦履歴情報取得
        /// </summary>
        private const string GetBattleHistoryUrl = "/api/gvg/get_battle_history";

        /// <summary>
        /// カード一覧情報取得
        /// </summary> 
        private const string GetCurrentDeckDataUrl = "/api/gvg/get_current_deck_data";

        /// <summary>
        /// デッキ一覧取得
        /// </summary>
        private const string GetDeckListUrl = "/api/gvg/get_deck_list";

        /// <summary>
        /// 拡張駒ローテ変更一覧情報取得
        /// </summary>
        private const string GetPartySequenceChangeMemberListUrl = "/api/gvg/get_party_sequence_change_member_list";

        /// <summary>
        /// 卓戦情報取得
        /// </summary> 
        private const string GetInfoUrl = "/api/gvg/get_info";

        /// <summary>
        /// デッキリロード
        /// </summary>
        private const string ReloadDeckUrl = "/api/gvg/reload_deck";

        /// <summary>
        /// SP回復時間情報取得
        /// </summary>
        private const string GetSpRecoverWaveInfoUrl = "/api/gvg/get_sp_recovery_wave_info";

        /// <summary>
        /// SP回復開始
        /// </summary>
        private const string StartSpRecoveryUrl = "/api/gvg/start_sp_recovery";

        /// <summary>
        /// SP回復終了
        /// </summary> 
        private const string EndSpRecoveryUrl = "/api/gvg/end_sp_recovery";

        /// <summary>
        /// 一括通知送信
        /// </summary> 
        private const string SendNotificationToGuildMemberUrl = "/api/gvg/send_notification_to_guild_member";

        /// <summary>
        /// CB-Ai駒切り替え
        /// </summary>
        /// <param name="isAi">Ai状態</param>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void ChangeAiMode(bool isAi, Action<GvgBattleChangeAiModeRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Changes the local AI flag only after the server's result is known, so the client
            // never shows a mode the server has rejected.
            Action<GvgBattleChangeAiModeRes> internalCallback = res =>
            {
                // Only when the server reports success is the own member switched. A response with
                // success false still goes on to the caller's callback, which can inspect message.
                if (res.success)
                {
                    // FindOwn is called when the response arrives, not when the request is sent,
                    // so the lookup sees the repository as it is at that moment.
                    GvgBattleGuildMemberModel ownGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
                    ownGuildMember.ChangeAi(isAi);
                }
            };

            var req = new GvgBattleChangeAiModeReq();
            // The request field is an int, so the flag is sent as a number. For example,
            // ChangeAiMode(true, cb) sends isAi = 1 and ChangeAiMode(false, cb) sends isAi = 0.
            req.isAi = (isAi) ? 1 : 0;

            // The combined delegate invokes internalCallback and then callback. If the caller
            // passes null, the sum is just internalCallback and the shared state is still updated.
            // If the internal handler throws, the caller's handler in the list does not run.
            AppMsgPackDataApi.Post<GvgBattleChangeAiModeReq, GvgBattleChangeAiModeRes>
            (
                ChangeAiModeUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// デッキ交換
        /// </summary>
        /// <param name="deckDataId">デッキID</param>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void ChangeDeckPlayer(int deckDataId, Action<GvgBattleChangeDeckPlayerRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            // Unlike ChangeAiMode, this handler has no success check. It replaces the card list
            // and then charges SP from the response's deckChangeInfo, in that order.
            Action<GvgBattleChangeDeckPlayerRes> internalCallback = res =>
            {
                // The response's array is stored as-is, so the manager and the response object
                // refer to the same array instance. Later writes by GetCurrentDeckData, ReloadDeck
                // or GetInfo replace this reference.
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard = res.card;
                GvgBattleGuildMemberModel ownGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
                // The SP charged comes from the server's usedSp and is not computed on the client.
                // The amount the player sees deducted therefore follows the server's cost.
                ownGuildMember.UseSp(res.deckChangeInfo.usedSp);
            };

            var req = new GvgBattleChangeDeckPlayerReq();
            // The chosen deck is sent by its ID alone; the server supplies the resulting cards in
            // the response.
            req.deckDataId = deckDataId;

            AppMsgPackDataApi.Post<GvgBattleChangeDeckPlayerReq, GvgBattleChangeDeckPlayerRes>
            (
                ChangeDeckPlayerUrl, 
                req, 
                internalCallback + callback, 
                onError
            );
        }

        /// <summary>
        /// アート一覧情報取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetArtList(Action<GvgBattleGetArtListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Only userArt is stored. The response's useArtInfo reaches the caller's callback
            // alone and is not kept in the manager.
            Action<GvgBattleGetArtListRes> internalCallback = res =>
            {
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUserArt = res.userArt;
            };

            // The request has no fields of its own, so only what AppReqBase carries is sent.
            var req = new GvgBattleGetArtListReq();

            AppMsgPackDataApi.Post<GvgBattleGetArtListReq, GvgBattleGetArtListRes>
            (
                GetArtListUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// 対戦履歴情報取得
        /// </summary>
        /// <param name="historyType">対戦履歴検索タイプ</param>
        /// <param name="pageNum">ページ</param>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetBattleHistory(int historyType, int pageNum, Action<GvgBattleGetBattleHistoryRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Each call overwrites gvgBattleHistory with the page just fetched, so the manager
            // holds one page at a time, not an accumulated list. historyInfo is passed only to the
            // caller.
            Action<GvgBattleGetBattleHistoryRes> internalCallback = res =>
            {
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleHistory = res.history;
            };

            var req = new GvgBattleGetBattleHistoryReq();
            // historyType is forwarded unchanged as searchType and pageNum as pageNo. For example,
            // GetBattleHistory(1, 2, cb) asks for page 2 with search type 1.
            req.searchType = historyType;
            req.pageNo = pageNum;

            AppMsgPackDataApi.Post<GvgBattleGetBattleHistoryReq, GvgBattleGetBattleHistoryRes>
            (
                GetBattleHistoryUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// カード一覧情報取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetCurrentDeckData(Action<GvgBattleGetCurrentDeckDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            // Refreshes only the card list. This is the lighter counterpart of GetInfo, which
            // replaces the card list along with eight other fields.
            Action<GvgBattleGetCurrentDeckDataRes> internalCallback = res =>
           {
               // This is the same gvgBattleCard slot that ChangeDeckPlayer, ReloadDeck and GetInfo
               // write. If several of these calls overlap, the response handled last decides the
               // stored cards.
               AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard = res.card;
           };

            // The request carries no fields, so nothing selects which deck's cards come back; the
            // server returns its current deck.
            var req = new GvgBattleGetCurrentDeckDataReq();

            // The error argument passed here is this method's onError parameter.
            AppMsgPackDataApi.Post<GvgBattleGetCurrentDeckDataReq, GvgBattleGetCurrentDeckDataRes>
            (
                GetCurrentDeckDataUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// デッキ一覧取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetDeckList(Action<GvgBattleGetDeckListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Stores the deck list only. deckChangeInfo from this response is not written to
            // shared state, so any caller that needs it must read it in its own callback.
            Action<GvgBattleGetDeckListRes> internalCallback = res =>
            {
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleDeck = res.deck;
            };

            var req = new GvgBattleGetDeckListReq();

            AppMsgPackDataApi.Post<GvgBattleGetDeckListReq, GvgBattleGetDeckListRes>
            (
                GetDeckListUrl, 
                req, 
                internalCallback + callback, 
                onError
            );
        }

        /// <summary>
        /// 卓戦情報取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetInfo(Action<GvgBattleGetInfoRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            // Replaces nine manager fields from one response, so a single GetInfo resets the whole
            // battle snapshot, including anything earlier calls had stored in those fields.
            Action<GvgBattleGetInfoRes> internalCallback = res =>
            {
                // art is the only field copied into a new List. Changing that list afterwards does
                // not touch the response's array, while the other fields below share their arrays
                // or objects with the response.
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleArt = new List<Data.GvgBattle.GvgBattleArtRecord>(res.art);
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard = res.card;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCounterFlag = res.counterFlag;
                // In this file, SendNotification later sets isNotificationSended on the object
                // stored here. Its flag therefore lands on whatever general value the last GetInfo
                // stored.
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGeneral = res.general;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuild = res.guild;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattle = res.gvgData;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuildMember = res.member;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSiege = res.siege;
                // The server's ultimateArtList is stored under the manager's
                // gvgBattleUltimateArtInfo field.
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArtInfo = res.ultimateArtList;
            };

            var req = new GvgBattleGetInfoReq();

            AppMsgPackDataApi.Post<GvgBattleGetInfoReq, GvgBattleGetInfoRes>
            (
                GetInfoUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// 拡張駒ローテ変更リスト取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetPartySequenceChangeMemberList(Action<GvgBattleGetPartySequenceChangeMemberListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The internal handler has an empty body, so this call changes no shared state. The
            // changeMember data reaches only the caller's callback.
            Action<GvgBattleGetPartySequenceChangeMemberListRes> internalCallback = res =>
            {

            };

            var req = new GvgBattleGetPartySequenceChangeMemberListReq();
            
            // The combined delegate is kept in the same form as in the other methods, so the call
            // reads the same way even though only the caller's handler does any work.
            AppMsgPackDataApi.Post<GvgBattleGetPartySequenceChangeMemberListReq, GvgBattleGetPartySequenceChangeMemberListRes>
            (
                GetPartySequenceChangeMemberListUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// デッキ一部リロード
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void ReloadDeck(Action<GvgBattleReloadDeckRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            // Follows the same pattern as ChangeDeckPlayer: it has no success check, replaces the
            // cards, and then charges the usedSp reported in reloadDeckInfo.
            Action<GvgBattleReloadDeckRes> internalCallback = res =>
            {
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard = res.card;
                GvgBattleGuildMemberModel ownGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
                // The SP cost comes from reloadDeckInfo, not deckChangeInfo, so a reload and a
                // deck change can be charged different amounts by the server.
                ownGuildMember.UseSp(res.reloadDeckInfo.usedSp);
            };

            var req = new GvgBattleReloadDeckReq();

            AppMsgPackDataApi.Post<GvgBattleReloadDeckReq, GvgBattleReloadDeckRes>
            (
                ReloadDeckUrl, 
                req, 
                internalCallback + callback, 
                onError
            );
        }

        /// <summary>
        /// SP回復時間情報取得
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void GetSpRecoveryWaveInfo(Action<GvgBattleGetSpRecoveryWaveInfoRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {

            // The empty handler leaves the manager untouched, so gvgSpRecoveryWaveData is
            // available only inside the caller's callback.
            Action<GvgBattleGetSpRecoveryWaveInfoRes> internalCallback = res =>
            {

            };

            // Note that onError has no default value here, unlike the earlier methods, so every
            // caller must pass an error handler argument, even if it is null.
            var req = new GvgBattleGetSpRecoveryWaveInfoReq();

            AppMsgPackDataApi.Post<GvgBattleGetSpRecoveryWaveInfoReq, GvgBattleGetSpRecoveryWaveInfoRes>
            (
                GetSpRecoverWaveInfoUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// SP回復終了
        /// </summary>
        /// <param name="recoverySpValue">回復したSP</param>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void EndSpRecovery(int recoverySpValue, Action<GvgBattleEndSpRecoveryRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            // Uses SetSp with the server's gvgSp instead of adding the amount that was sent. The
            // stored SP therefore matches the server's total, whatever the client had beforehand.
            Action<GvgBattleEndSpRecoveryRes> internalCallback = res =>
            {
                GvgBattleGuildMemberModel ownGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
                ownGuildMember.SetSp(res.gvgSp);
            };

            var req = new GvgBattleEndSpRecoveryReq();
            // The client reports how much it recovered; the response's gvgSp then becomes the
            // stored value. For example, sending 20 while the server answers gvgSp = 35 leaves SP
            // at 35.
            req.recoverySpValue = recoverySpValue;

            AppMsgPackDataApi.Post<GvgBattleEndSpRecoveryReq, GvgBattleEndSpRecoveryRes>
            (
                EndSpRecoveryUrl,
                req,
                internalCallback + callback,
                onError
            );
        }

        /// <summary>
        /// 一括通知送信
        /// </summary>
        /// <param name="callback">コールバック</param>
        /// <param name="onError">エラーハンドリング</param>
        public static void SendNotification(Action<GvgBattleSendNotificationToGuildMemberRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            // Records that the guild notification went out, but only on success. A failed send
            // leaves the flag as it was, so it can be tried again.
            Action<GvgBattleSendNotificationToGuildMemberRes> internalCallback = res =>
            {
                if (res.success)
                {
                    // This writes through the object held in gvgBattleGeneral, so the change is
                    // seen by anything that reads that same manager field.
                    AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGeneral.isNotificationSended = true;
                }
            };

            // The request has no fields; the server chooses who receives the notification.
            var req = new GvgBattleSendNotificationToGuildMemberReq();

            // As in the other methods, the internal handler's flag update runs before the caller's
            // callback, so the caller already sees isNotificationSended set when success is true.
            AppMsgPackDataApi.Post<GvgBattleSendNotificationToGuildMemberReq, GvgBattleSendNotificationToGuildMemberRes>
            (
                SendNotificationToGuildMemberUrl,
                req,
                internalCallback + callback,
                onError
            );
        }
    }

    /// <summary>
    /// CB-Ai駒切り替え リクエスト
    /// </summary>
    public class GvgBattleChangeAiModeReq : AppReqBase
    {
        // Ai状態
        public int isAi;
    }

#pragma warning disable 0649
    /// <summary>
    /// CB-Ai駒切り替え レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleChangeAiModeRes : AppResBase
    {
        // 処理状態
        public bool success;

        // メッセージ
        public string message;
    }  

    /// <summary>
    /// 卓戦デッキ切り替え リクエスト
    /// </summary>
    public class GvgBattleChangeDeckPlayerReq : AppReqBase
    {
        // デッキID
        public int deckDataId;
    }

    /// <summary>
    /// 卓戦デッキ切り替え レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleChangeDeckPlayerRes : AppResBase
    {
        //デッキチェンジ情報
        public Data.GvgBattle.GvgBattleChangeDeckInfoData deckChangeInfo;

        //カード情報
        public Data.GvgBattle.GvgBattleCardRecord[] card;
    }  

    /// <summary>
    /// 卓戦SP回復終了 リクエスト
    /// </summary>
    public class GvgBattleEndSpRecoveryReq : AppReqBase
    {
        //回復したSP
        public int recoverySpValue;
    }

    /// <summary>
    /// 卓戦SP回復終了 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleEndSpRecoveryRes : AppResBase
    {
        //SP
        public int gvgSp;
    }  

    /// <summary>
    /// 卓戦アートリスト情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetArtListReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦アートリスト情報取得 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetArtListRes : AppResBase
    {
        // アート使用情報
        public Data.GvgBattle.GvgBattleUserArtInfoData useArtInfo;

        // ユーザーアート情報
        public Data.GvgBattle.GvgBattleUserArtRecord[] userArt;
    }  

    /// <summary>
    /// 卓戦対戦履歴情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetBattleHistoryReq : AppReqBase
    {
        // 対戦履歴検索タイプ(0.自ギルド履歴, 1.他ギルド履歴)
        public int searchType;

        // 対戦履歴ページ番号
        public int pageNo;
    }

    /// <summary>
    /// 卓戦対戦履歴情報取得 レスポンス
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetBattleHistoryRes : AppResBase
    {
        // 対戦履歴情報
        public Data.GvgBattle.GvgBattleHistoryInfoRecord historyInfo;

        // 対戦履歴情報
        public Data.GvgBattle.GvgBattleHistoryRecord[] history;
    }  

    /// <summary>
    /// 卓戦カード一覧情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetCurrentDeckDataReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦カード一覧情報取得 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetCurrentDeckDataRes : AppResBase
    {
        // カード情報
        public Data.GvgBattle.GvgBattleCardRecord[] card;
    }  

    /// <summary>
    /// 卓戦デッキ一覧情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetDeckListReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦デッキ一覧情報取得 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetDeckListRes : AppResBase
    {
        //デッキチェンジ情報
        public Data.GvgBattle.GvgBattleChangeDeckInfoData deckChangeInfo;

        //デッキ情報
        public Data.GvgBattle.GvgBattleDeckRecord[] deck;
    }  

    /// <summary>
    /// 卓戦情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetInfoReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦情報取得 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump("guild")]
    public class GvgBattleGetInfoRes : AppResBase
    {
        // 卓戦情報
        public Data.GvgBattle.GvgBattleValue gvgData;

        // 汎用情報
        public Data.GvgBattle.GvgBattleGeneralValue general;

        // ギルド情報
        public Data.GvgBattle.GvgBattleGuildRecord[] guild;

        // ギルドメンバー情報
        public Data.GvgBattle.GvgBattleGuildMemberRecord[] member;

        // カード情報
        public Data.GvgBattle.GvgBattleCardRecord[] card;

        // アート情報
        public Data.GvgBattle.GvgBattleArtRecord[] art;

        // ターン回収通知
        public Data.GvgBattle.GvgBattleCounterFlagRecord[] counterFlag;

        // 攻城戦情報
        public Data.GvgBattle.GvgBattleSiegeValue siege;

        // 結界術情報
        public Data.GvgBattle.GvgBattleUltimateArtInfo[] ultimateArtList;
    }  

    /// <summary>
    /// 卓戦拡張駒切り替え一覧取得 リクエスト
    /// </summary>
    public class GvgBattleGetPartySequenceChangeMemberListReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦拡張駒切り替え一覧取得 レスポンス
    /// </summary> 
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetPartySequenceChangeMemberListRes : AppResBase
    {
        // 拡張駒切り替え情報
        public Data.GvgBattle.GvgBattleChangeMemberData[] changeMember;
    }  

    /// <summary>
    /// 卓戦SP回復時間情報取得 リクエスト
    /// </summary>
    public class GvgBattleGetSpRecoveryWaveInfoReq : AppReqBase
    {
    }
    /// <summary>
    /// 卓戦SP回復時間情報取得 レスポンス
    /// </summary> 
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleGetSpRecoveryWaveInfoRes : AppResBase
    {
        // 卓戦SP回復時間情報
        public Data.GvgBattle.GvgBattleSpRecoveryWaveData gvgSpRecoveryWaveData;
    }  

    /// <summary>
    /// 卓戦デッキリロード リクエスト
    /// </summary> 
    public class GvgBattleReloadDeckReq : AppReqBase
    {
    }

    /// <summary>
    /// 卓戦デッキリロード レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleReloadDeckRes : AppResBase
    {
        //デッキリロード情報
        public Data.GvgBattle.GvgBattleReloadDeckInfoData reloadDeckInfo;

        //カード情報
        public Data.GvgBattle.GvgBattleCardRecord[] card;
    }  

    /// <summary>
    /// ギルド一括通知送信 リクエスト
    /// </summary>
    public class GvgBattleSendNotificationToGuildMemberReq : AppReqBase
    {
    }

    /// <summary>
    /// ギルド一括通知送信 レスポンス
    /// </summary>
    [MsgpackTypemap]
    [Dump]
    public class GvgBattleSendNotificationToGuildMemberRes : AppResBase
    {
        // 処理状態
        public bool success;
    }  
#pragma warning restore
}
