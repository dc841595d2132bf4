/*
 * Reads quest story master records synchronously from the local Rdb store and wraps each one in a
 * model through the factory singleton. GetAll keeps the projection lazy, so records are wrapped
 * only when the caller enumerates the result. GetByQuestMapMstId filters by map ID and
 * materialises the filtered list first, but its model projection is still deferred.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class QuestStoryMstModelRepository : AriesSingleton<QuestStoryMstModelRepository>
    {
        /// <summary>全てのクエストストーリーを取得する</summary>
        public IEnumerable<QuestStoryMstModel> GetAll()
        {
            var recordList = Rdb.Instance.GetDataSync<QuestStoryMstRecord>();

            return recordList.Select(questStoryMstRecord => QuestStoryMstModelFactory.Instance.Create(questStoryMstRecord));
        }

        /// <summary>クエストマップマスターIDに紐づくクエストストーリーを取得する</summary>
        public IEnumerable<QuestStoryMstModel> GetByQuestMapMstId(int questMapMstId)
        {
            var recordList = Rdb.Instance.GetDataSync<QuestStoryMstRecord>()
                .Where(record => record.questMapMstId == questMapMstId)
                .ToList();

            return recordList.Select(questStoryMstRecord => QuestStoryMstModelFactory.Instance.Create(questStoryMstRecord));
        }
    }
}
