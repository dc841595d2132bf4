/*
 * Loads card master records from the local Rdb store and wraps each one in a CardMstModel built by
 * the CardMstModelFactory singleton. Every query method reads the whole table again with
 * GetDataSync and filters it in memory, so no state is kept between calls. GetAll builds a List up
 * front. The two iterator methods return lazy LINQ sequences, so their models are created only
 * when the caller enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;

namespace Alice.Model.Card
{
	public class CardMstModelRepository : AriesSingleton<CardMstModelRepository>
	{
		/// <summary>
		/// 全件取得
		/// </summary>
		public List<CardMstModel> GetAll()
		{
			var cardMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord>();
			return cardMstRecordList.Select(cardMstRecord => AriesSingleton<CardMstModelFactory>.Instance.Create(cardMstRecord)).ToList(); 
		}

		/// <summary>
		/// カードのマスターIDからカードのマスターを取得
		/// </summary>
		/// <param name="cardMstId">カードのマスターID</param>
		/// <returns>カードのマスター</returns>
		public CardMstModel GetByCardMstId(int cardMstId)
		{
			// Find takes the first record with the given master ID, and the result goes to Create
			// as it is.
			var cardMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord>().Find(record => record.cardMstId == cardMstId);
			return AriesSingleton<CardMstModelFactory>.Instance.Create(cardMstRecord);
		}

		/// <summary>
		/// 同じ名前のカードを取得するイテレーター
		/// </summary>
		/// <param name="cardMstId">カードマスターID</param>
		/// <returns>同じ名前のカードのイテレーター</returns>
		public IEnumerable<CardMstModel> GetSameUniqueItr(int cardMstId)
		{
			var cardMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord>();
			var firstRecord = cardMstRecordList.FirstOrDefault(mst => mst.cardMstId == cardMstId);
			// An unknown master ID gives an empty sequence rather than null.
			if (firstRecord == null)
			{
				return Enumerable.Empty<CardMstModel>();
			}
			// The card's unique ID groups every master row that shares it, so the result also
			// includes the queried card itself.
			var cardUniqueId = firstRecord.cardUniqueId;
			// Every row left after the filter has the same cardUniqueId, so the stable OrderBy
			// keeps the store's order.
			return cardMstRecordList.Where((rec) => rec.cardUniqueId == cardUniqueId).OrderBy(rec => rec.cardUniqueId).Select((rec) => AriesSingleton<CardMstModelFactory>.Instance.Create(rec));
		}
			
		/// <summary>
		/// カードのユニークIDからカードを取得するイテレーター
		/// </summary>
		/// <param name="cardUniqueId">カードのユニークID</param>
		/// <returns>同じ名前のカードのイテレーター</returns>
		public IEnumerable<CardMstModel> GetItrByUniqueID(int cardUniqueId)
		{
			var cardMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord>();
			// Works like GetSameUniqueItr but is keyed directly by unique ID, so there is no
			// lookup step and an unknown ID gives an empty sequence.
			return cardMstRecordList.Where((rec) => rec.cardUniqueId == cardUniqueId).OrderBy(rec => rec.cardUniqueId).Select((rec) => AriesSingleton<CardMstModelFactory>.Instance.Create(rec));
		}
        
        public void DebugDeleteCardMstRecord()
        {
            // Every query here reads the store on each call, so they see this deletion at once.
            AriesSingleton<Rdb>.Instance.DeleteAll<CardMstRecord>();
        }
	}
}
