/*
 * Copies four ints into a GuildRankingReq and posts it to the guild ranking path along with the
 * caller's success and error callbacks. The nested GuildRankingRes returns one page of
 * GuildRankingDataRecord entries, with pageNo and maxPageNo so the caller can request further
 * pages.
 */
using Alice.Data.Ranking;
using Alice.Net.Http.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Alice.Net.Http.Ranking
{
	public class RankingApi
	{
		[MsgpackTypemap]
		public class GuildRankingReq : AppReqBase
		{
			public int type;
			public int mode;
			public int pageNo;
			public int rank;
		}
		[MsgpackTypemap]
		public class GuildRankingRes : AppResBase
		{
			public GuildRankingDataRecord[] guildRankingDataList;
			public int pageNo;
			public int maxPageNo;
		}
		private const string RankingUrl = "/api/ranking/";
		private const string GuildRankingUrl = "/api/ranking/guild_ranking";
		public static void GuildRanking(int type, int mode, int pageNo, int rank, Action<GuildRankingRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			GuildRankingReq guildRankingReq = new GuildRankingReq();
			guildRankingReq.type = type;
			guildRankingReq.mode = mode;
			guildRankingReq.pageNo = pageNo;
			guildRankingReq.rank = rank;
			Action<GuildRankingRes> action = (GuildRankingRes res) =>
			{
			};
			// Delegate.Combine runs the empty lambda first and then callback, so even when
			// callback is null Post still receives a non-null success delegate.
			AppMsgPackDataApi.Post<GuildRankingReq, GuildRankingRes>(RankingApi.GuildRankingUrl, guildRankingReq, (Action<GuildRankingRes>)Delegate.Combine(action, callback), onError, false);
		}
	}
}
