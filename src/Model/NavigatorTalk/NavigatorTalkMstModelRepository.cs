/*
 * Looks up navigator talk master rows in local storage by type, by type and value, or by
 * quest-clear trigger, and wraps each match through the factory.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkMstModelRepository : AriesSingleton<NavigatorTalkMstModelRepository>
	{

		/// <summary>
		/// タイプを指定し、NavigatorTalkMstModelを取得
		/// </summary>
		/// <param name="navigatorTalkType">NavigatorTalkType</param>
		public List<NavigatorTalkMstModel> GetNavigatorTalkMstModelListByNavigatorTalkType (NavigatorTalkType navigatorTalkType)
		{
			// A type with no matching rows yields an empty list, not null.
			var recordList = Rdb.Instance.GetDataSync<NavigatorTalkMstRecord> ().Where (mst => mst.type == (int)navigatorTalkType).ToList();
			return recordList.Select (mst => NavigatorTalkMstModelFactory.Instance.Create (mst)).ToList ();
		}

		public NavigatorTalkMstModel GetNavigatorTalkMstModelListByTypeAndValue (NavigatorTalkType navigatorTalkType ,int mstValue)
		{
			// Takes the row Find returns for a match on both type and value, or returns null when
			// nothing matches.
			var record = Rdb.Instance.GetDataSync<NavigatorTalkMstRecord> ().Find (mst => mst.type == (int)navigatorTalkType && mst.value == mstValue);
			if ( record != null ) {
				return NavigatorTalkMstModelFactory.Instance.Create (record);
			}
			return null;
		}


		/// <summary>
		/// 指定したクエストステージIDをトリガーとしたナビゲーター会話情報を取得する
		/// </summary>
		public NavigatorTalkMstModel GetNavigatorTalkMstModelListByquestStageMstId (int mstValue)
		{
			// Either clear type qualifies, so a main-quest row and an event-quest row with the
			// same value both match, and Find picks one of them.
			var record = Rdb.Instance.GetDataSync<NavigatorTalkMstRecord> ().Find (mst => ( mst.type == (int)NavigatorTalkType.MainQuestClear || mst.type == (int)NavigatorTalkType.EventQuestClear) && mst.value == mstValue);
			if ( record != null ) {
				return NavigatorTalkMstModelFactory.Instance.Create (record);
			}
			return null;
		}
	}
}
