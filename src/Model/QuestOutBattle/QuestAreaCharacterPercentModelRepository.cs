/*
 * Reads the whole QuestAreaCharacterPercentRecord table from the local Rdb and wraps each row
 * through the factory singleton.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエスト達成率を管理しているアクセスするクラス
    /// </summary>
    public class QuestAreaCharacterPercentModelRepository : AriesSingleton<QuestAreaCharacterPercentModelRepository>
    {
        /// <summary>
        /// クエスト達成状態全てのリストを取得
        /// </summary>
        /// <returns>クエスト達成状態全てのリスト</returns>
        public List<QuestAreaCharacterPercentModel> GetAll()
        {
            // No filtering is done. The result has one model per row in table order, and an empty
            // table gives an empty list.
            var list = AriesSingleton<Rdb>.Instance.GetDataSync<QuestAreaCharacterPercentRecord>(null);
            return list.Select(recored => AriesSingleton<QuestAreaCharacterPercentModelFactory>.Instance.Create(recored))
                .ToList();
        }
    }
}
