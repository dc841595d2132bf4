/*
 * Reads character story master records from the local Rdb store synchronously and wraps them in
 * models through the factory singleton. Both queries return deferred sequences, not lists.
 */
using UniRx;

using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using RenvaNix.Core;

using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    /// <summary>
    /// キャラクターストーリーMstモデルのレポジトリ
    /// </summary>
    /// <remarks>
    /// DBに保存しているものを参照する
    /// </remarks>
    public class CharacterStoryMstModelRepository : AriesSingleton<CharacterStoryMstModelRepository>
    {
        public CharacterStoryMstModelRepository()
        {
        }

        /// <summary>
        /// キャラクターストーリーMstモデルを全件取得する
        /// </summary>
        /// <returns>The all.</returns>
        public IEnumerable<CharacterStoryMstModel> GetAll()
        {
            var characterStoryMstRecords = Rdb.Instance.GetDataSync<CharacterStoryMstRecord>();

            // Models are created lazily. Each enumeration runs Select again and returns new model
            // objects.
            return characterStoryMstRecords.Select(rec => CharacterStoryMstModelFactory.Instance.Create(rec));
        }

        /// <summary>
        /// キャラクターストーリーMstモデルをmstIdで取得する
        /// </summary>
        /// <returns>The by mst identifier.</returns>
        /// <param name="characterMstId">キャラクターMstId.</param>
        public IEnumerable<CharacterStoryMstModel> GetByMstId(int characterMstId)
        {
            var characterStoryMstRecords = Rdb.Instance.GetDataSync<CharacterStoryMstRecord>();

            // The table is read when this method is called, while filtering by characterMstId
            // waits until enumeration. Repeated enumeration runs the filter again over the records
            // already read, so store changes made after the call are not seen.
            return characterStoryMstRecords.Where(rec => rec.characterMstId == characterMstId).Select(rec => CharacterStoryMstModelFactory.Instance.Create(rec));
        }
    }
}
