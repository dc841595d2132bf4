/*
 * Loads card story master records from the local Rdb store and wraps each one through the
 * CardStoryMstModelFactory singleton. The query methods return lazy sequences, so models are
 * created only when enumerated, and each enumeration makes new instances.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.Card
{
	public class CardStoryMstModelRepository : AriesSingleton<CardStoryMstModelRepository>
	{
		/// <summary>
		/// カードストーリーの全マスターデータを取得
		/// </summary>
		public IEnumerable<CardStoryMstModel> GetAll()
		{
			var cardStoryMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardStoryMstRecord>();
			return cardStoryMstRecordList.Select(cardStoryMstRecord => AriesSingleton<CardStoryMstModelFactory>.Instance.Create(cardStoryMstRecord));
		}

		/// <summary>
		/// カードのユニークIDからカードストーリーを取得するイテレーター
		/// </summary>
		/// <param name="cardUniqueId">カードのユニークID</param>
		/// <returns>カードストーリーのイテレーター</returns>
		public IEnumerable<CardStoryMstModel> GetItrByCardUniqueId(int cardUniqueId)
		{
			var cardStoryMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardStoryMstRecord>();
			// Records keep the store's order and are not sorted by Step, so a caller that needs
			// step order must sort them itself.
			return cardStoryMstRecordList.Where((mst) => mst.cardUniqueId == cardUniqueId).Select( (mst) => AriesSingleton<CardStoryMstModelFactory>.Instance.Create(mst));
		}

		public void DebugDeleteCardStoryMstRecord()
		{
			// Both query methods read the store on each call, so they see this deletion at once.
			AriesSingleton<Rdb>.Instance.DeleteAll<CardStoryMstRecord>();
		}
	}
}
