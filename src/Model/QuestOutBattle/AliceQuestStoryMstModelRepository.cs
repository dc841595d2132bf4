/*
 * Reads Alice quest story master records from the local Rdb store and turns each one into a model
 * through the factory singleton. It can return all of them, only those with a given storyIndex, or
 * only those matching both storyIndex and storyNo. Each method loads the full record list first
 * and filters it in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// アリスクエスト用クエストストーリーマスタリポジトリー
    /// </summary>
   public class AliceQuestStoryMstModelRepository : AriesSingleton<AliceQuestStoryMstModelRepository>
   {
        /// <summary>
        /// 全クエストストーリーマスタ取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AliceQuestStoryMstModel> GetAll()
        {
            var recordList = Rdb.Instance.GetDataSync<AliceQuestStoryMstRecord>();
            // The Select is deferred, so the factory builds new models each time the caller
            // enumerates the result, not when this method returns.
            return recordList.Select(record => AliceQuestStoryMstModelFactory.Instance.Create(record));
        }

        /// <summary>
        /// ストーリーIndexを元に全クエストストーリーマスタ取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AliceQuestStoryMstModel> GetByStoryIndex(int storyIndex)
        {
            var recordList = Rdb.Instance.GetDataSync<AliceQuestStoryMstRecord>().
                             Where(record => record.storyIndex == storyIndex);
            return recordList.Select(record => AliceQuestStoryMstModelFactory.Instance.Create(record));
        }

        /// <summary>
        /// 順番を元に全クエストストーリーマスタ取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AliceQuestStoryMstModel> GetByStoryIndexAndStoryNo(int storyIndex, int storyNo)
        {
            // Both fields must match; a storyIndex with no such storyNo yields an empty sequence
            // rather than null.
            var recordList = Rdb.Instance.GetDataSync<AliceQuestStoryMstRecord>().
                                Where(record => record.storyIndex == storyIndex && record.storyNo == storyNo);
            return recordList.Select(record => AliceQuestStoryMstModelFactory.Instance.Create(record));
        }
    }
}
