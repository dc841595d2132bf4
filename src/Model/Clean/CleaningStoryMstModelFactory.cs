/*
 * Singleton factory that wraps a cleaning story master record in a new CleaningStoryMstModel. The
 * record is passed through as given, with no checks or copying.
 */
using UnityEngine;

using Aries.Common;

using Alice.Data.Mst;

namespace Alice.Model.Clean
{
    /// <summary>
    /// キャラクター会話Mstモデルのファクトリー.
    /// </summary>
    public class CleaningStoryMstModelFactory : AriesSingleton<CleaningStoryMstModelFactory>
    {
        /// <summary>
        /// キャラクター会話Mstモデルを生成する
        /// </summary>
        /// <returns>キャラクター会話Mstモデル.</returns>
        /// <param name="cleaningStoryMstRecord">キャラクター会話Mstレコード.</param>
        public CleaningStoryMstModel Create(CleaningStoryMstRecord cleaningStoryMstRecord)
        {
            return new CleaningStoryMstModel(cleaningStoryMstRecord);
        }
    }
}
