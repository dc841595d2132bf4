/*
 * Static wrappers for the guild-versus-guild event endpoints: event status, rankings, the
 * main-battle guild list, rewards, a check-data update, entry and titles. Each method may build a
 * request body and then posts it with a success handler. None of them writes local data, so every
 * response goes only to the caller. The entry request and response classes are nested here, while
 * the other message classes live in GvgEventApiMessages.
 */
using System;
using System.Collections.Generic;

using Alice.Net.Http.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Net.Http.GvgEvent
{
	public class GvgEventApi
	{
        private const string GetGvgEventDataUrl = "/api/gvg_event/get_gvg_event_data";
        private const string GetGvgEventRankingUrl = "/api/gvg_event/get_gvg_event_ranking";
        private const string GetMainBattleGuildListUrl = "/api/gvg_event/get_main_battle_guild_list";
        private const string GetGvgEventRewardDataUrl = "/api/gvg_event/get_gvg_event_reward_data";
        private const string GetGvgEventRewardViewDataUrl = "/api/gvg_event/get_gvg_event_reward_view_data";
        private const string UpdateUserEventCheckDataForGroundColiseumUrl = "/api/gvg_event/update_user_event_check_data_for_ground_coliseum";
		private const string EntryGvgEventUrl									= "/api/gvg_event/apply_entry_gvg_event";
		private const string GetGvgEventTitleListUrl									= "/api/gvg_event/get_gvg_event_title_list";

        public static void GetGvgEventData(Action<GetGvgEventDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The wrapper calls callback without a null check, so the callback must be supplied
            // even though onError is optional. The same holds for GetMainBattleGuildList, both
            // reward calls and GetGvgEventTitleList.
            Action<GetGvgEventDataRes> onSuccess = res =>
            {
                callback(res);
            };
            AppMsgPackDataApi.Post(GetGvgEventDataUrl, onSuccess, onError);
        }
        
        /// <summary>
        /// gvgTimeType comes before callback and defaults to 0, so a caller that passes callback by
        /// position must also pass gvgTimeType.
        /// </summary>
        public static void GetGvgEventRanking(int guildDataId, int pageNo, int gvgTimeType = 0, Action<GetGvgEventRankingRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new GetGvgEventRankingReq();
            req.guildDataId = guildDataId;
            req.pageNo = pageNo;
            req.gvgTimeType = gvgTimeType;

            Action<GetGvgEventRankingRes> onSuccess = res =>
            {
                
            };
            // Because the empty handler is combined with callback, a null callback is harmless:
            // the combination is then just the empty handler.
            AppMsgPackDataApi.Post(GetGvgEventRankingUrl, req, onSuccess + callback, onError);
        }
        
        public static void GetMainBattleGuildList(int pageNo, Action<GetMainBattleGuildListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetMainBattleGuildListRes> onSuccess = res =>
            {
                callback(res);
            };
            var req = new GetMainBattleGuildListReq();
            req.pageNo = pageNo;
            AppMsgPackDataApi.Post(GetMainBattleGuildListUrl, req, onSuccess, onError);
        }
        
        public static void GetGvgEventRewardData(Action<GetGvgEventRewardDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetGvgEventRewardDataRes> onSuccess = res =>
            {
                callback(res);
            };
            AppMsgPackDataApi.Post(GetGvgEventRewardDataUrl, onSuccess, onError);
        }
        
        /// <summary>
        /// Uses the same GetGvgEventRewardDataRes type as GetGvgEventRewardData but posts to the
        /// reward-view endpoint.
        /// </summary>
        public static void GetGvgEventRewardViewData(Action<GetGvgEventRewardDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetGvgEventRewardDataRes> onSuccess = res =>
            {
                callback(res);
            };
            AppMsgPackDataApi.Post(GetGvgEventRewardViewDataUrl, onSuccess, onError);
        }
        
        public static void UpdateUserEventCheckDataForGroundColiseum(Action<GetGvgEventDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Passes callback straight through, and the response is read as GetGvgEventDataRes.
            AppMsgPackDataApi.Post(UpdateUserEventCheckDataForGroundColiseumUrl, callback, onError);
        }
		
		public static void EntryGvgEvent(bool isEntry, Action<EntryGvgEventRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			var req = new EntryGvgEventReq();
			// true is sent as 1 and false as 0, and the response carries an entryStatus of its
			// own.
			req.entryStatus = isEntry ? 1 : 0;
			Action<EntryGvgEventRes> onSuccess = res =>
			{
				// Unlike most wrappers here, this one checks callback for null, so an entry can be
				// posted without one.
				if (callback != null)
				{
					callback(res);
				}
			};
			AppMsgPackDataApi.Post<EntryGvgEventReq, EntryGvgEventRes>(EntryGvgEventUrl, req, onSuccess, onError);
		}
		
		public static void GetGvgEventTitleList(Action<GetGvgEventTitleRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<GetGvgEventTitleRes> onSuccess = res =>
			{
				callback(res);
			};
			AppMsgPackDataApi.Post<GetGvgEventTitleRes>(GetGvgEventTitleListUrl, onSuccess, onError);
		}
		
		[MsgpackTypemap]
		public class EntryGvgEventReq : AppReqBase
		{
			public int entryStatus;
		}
		
		[MsgpackTypemap]
		public class EntryGvgEventRes : AppResBase
		{
			public int entryStatus;
		}
	}
}
