/*
 * Maps a sequence of battle-list records to models, keeping their order.
 */
using Alice.Data.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.GvgEvent
{
    public class GvgEventBattleListModelRepository : AriesSingleton<GvgEventBattleListModelRepository>
    {
        /// <summary>
        /// レコードからモデルリストを生成
        /// </summary>
        /// <returns>GvgEventBattleListModelのリスト</returns>
        public List<GvgEventBattleListModel> GetByRecord(IEnumerable<GvgEventBattleListRecord> record)
        {
            // ToList evaluates eagerly, so every record passes through the factory before the
            // method returns. An empty sequence gives an empty list, and a null one makes Select
            // throw ArgumentNullException.
            return record.Select(x => AriesSingleton<GvgEventBattleListModelFactory>.Instance.Create(x)).ToList();
        }
    }
}
