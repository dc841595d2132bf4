using UniRx;

using System;
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using RenvaNix.Core;

using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Model.Clean
{
    /// <summary>
    /// 掃除画面中の会話Mstモデルのレポジトリ.
    /// </summary>
    /// <remarks>
    /// DBに保存しているものを参照する
    /// </remarks>
    public class CleaningStoryMstModelRepository : AriesSingleton<CleaningStoryMstModelRepository>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alice.Model.Clean.CleaningStoryMstModelRepository"/> class.
        /// </summary>
        public CleaningStoryMstModelRepository()
        {
        }

        /// <summary>
        /// キャラクター会話Mstモデルを全件取得する
        /// </summary>
        /// <returns>The all.</returns>
        public IEnumerable<CleaningStoryMstModel> GetAll()
        {
            // Deferred Select: models are rebuilt each time the result is enumerated.
            var cleaningStoryMstRecords = Rdb.Instance.GetDataSync<CleaningStoryMstRecord>();

            return cleaningStoryMstRecords.Select(record => CleaningStoryMstModelFactory.Instance.Create(record));
        }

        /// <summary>
        /// キャラクター会話Mstモデルをユニークキャラクター別に取得する
        /// </summary>
        /// <returns>The by uniquecharacter.</returns>
        /// <param name="characterUniqueId">Character unique identifier.</param>
        public IEnumerable<CleaningStoryMstModel> GetByCharacterUniqueId(int characterUniqueId)
        {
            var cleaningStoryMstRecords = Rdb.Instance.GetDataSync<CleaningStoryMstRecord>();

            // Filters the whole table in memory; no match gives an empty sequence.
            return cleaningStoryMstRecords.Where(record => record.characterUniqueId == characterUniqueId).Select(record => CleaningStoryMstModelFactory.Instance.Create(record));
        }

        /// <summary>
        /// Gets the list by play time.
        /// </summary>
        /// <returns>The list by play time.</returns>
        /// <param name="characterUniqueId">Character unique identifier.</param>
        /// <param name="type">Type.</param>
        /// <param name="playTime">Play time.</param>
        /// <param name="playedList">Played list.</param>
        public List<CleaningStoryMstModel> GetListByPlayTime(int characterUniqueId, int type, float playTime, List<int> playedList)
        {
            // A start or end of 0 is open on that side. Both bounds are inclusive: with start 10
            // and end 20, playTime 10 and 20 match and 20.5 does not.
            var cleaningStoryMstRecords = Rdb.Instance.GetDataSync<CleaningStoryMstRecord>()
                .Where(record => record.characterUniqueId == characterUniqueId && record.storyType == type && (record.storyStartTime == 0 || record.storyStartTime <= playTime) && (record.storyEndTime == 0 || record.storyEndTime >= playTime));

            // Stories whose ids are in playedList are dropped. The list is built at once, so later
            // changes to playedList do not affect it.
            return cleaningStoryMstRecords.Where(record => !IsPlayed(record.cleaningStoryMstId, playedList)).Select(record => CleaningStoryMstModelFactory.Instance.Create(record)).ToList();
        }

        /// <summary>
        /// 既に再生してるIDかどうか判定
        /// </summary>
        /// <returns><c>true</c>, if played, <c>false</c> otherwise.</returns>
        /// <param name="cleaningStoryMstId">Cleaning story mst identifier.</param>
        /// <param name="playedList">Played list.</param>
        private bool IsPlayed(int cleaningStoryMstId, List<int> playedList)
        {
            // Linear scan per record; a null playedList throws here.
            for (var i = 0; i < playedList.Count; i++)
            {
                if (cleaningStoryMstId == playedList[i])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
