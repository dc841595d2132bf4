/*
 * Reads all tips master records synchronously from the local Rdb store and wraps each one through
 * the shared factory. The character query filters that sequence down to models that carry a
 * positive character ID.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using Alice.Data.Mst;

using RenvaNix.Core.Local;

namespace Alice.Model.Mst
{
    public class TipsMstModelRepository : AriesSingleton<TipsMstModelRepository>
    {
        public TipsMstModelRepository()
        {
        }

        /// <summary>
        /// 全てのレコードを取得
        /// </summary>
        public IEnumerable<TipsMstModel> GetAll()
        {
            var allRecords = AriesSingleton<Rdb>.Instance.GetDataSync<TipsMstRecord>();
            // The store is read when GetAll is called, but Select is deferred, so a new model is
            // created for each record on every enumeration.
            return allRecords.Select(rec => AriesSingleton<TipsMstModelFactory>.Instance.Create(rec));
        }

        /// <summary>
        /// キャラ強化に紐づくTIPS
        /// </summary>
        public IEnumerable<TipsMstModel> GetCharacterTipsMstModel()
        {
            // A character ID of zero or below counts as no link to character enhancement.
            return this.GetAll().Where(model => model.CharacterMstId > 0);
        }
    }
}
