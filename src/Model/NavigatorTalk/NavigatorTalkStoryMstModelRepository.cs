using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkStoryMstModelRepository : AriesSingleton<NavigatorTalkStoryMstModelRepository>
	{
		/// <summary>
		/// NavigatorTalkMstIDで絞りナビゲーター会話ストーリー情報を取得する
		/// </summary>
		/// <returns><c>List<NavigatorTalkStoryMstModel></c>.</returns>
		/// <param name="navigatorTalkMstId">会話本体ID.</param>
		public List<NavigatorTalkStoryMstModel> GetNavigatorTalkStoryMstModelListByNavigatorTalkMstId (int navigatorTalkMstId)
		{
			///navigatorTalkMstRecord会話本体リスト
			var recordList = Rdb.Instance.GetDataSync<NavigatorTalkStoryMstRecord> ().Where (mst => mst.navigatorTalkMstId == navigatorTalkMstId).ToList();
			//使用前の並び替え
			recordList.Sort ((a, b) => a.talkNo - b.talkNo);
			 
			// List.Sort is not stable, so lines sharing a talkNo may come in any order. The
			// subtraction comparer needs talkNo values whose difference fits in an int.
			return recordList.Select (mst => NavigatorTalkStoryMstModelFactory.Instance.Create (mst)).ToList ();
		}


		/// <summary>
		/// IDで絞りナビゲーター会話ストーリー情報を取得する
		/// </summary>
		/// <returns>The navigator talk story mst model list by navigator talk story mst identifier.</returns>
		/// <param name="navigatorTalkStoryMstId">Navigator talk story mst identifier.</param>
		public NavigatorTalkStoryMstModel GetNavigatorTalkStoryMstModelByNavigatorTalkStoryMstId (int navigatorTalkStoryMstId)
		{
			// Takes the first record with this id. Returns null when none matches.
			var record = Rdb.Instance.GetDataSync<NavigatorTalkStoryMstRecord> ().Find (mst => mst.navigatorTalkStoryMstId == navigatorTalkStoryMstId);
			if ( record != null )
				return NavigatorTalkStoryMstModelFactory.Instance.Create (record);
			return null;
		}
	}
}
