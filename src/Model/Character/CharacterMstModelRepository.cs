/*
 * Looks up character master records in the local Rdb store synchronously and wraps each match in a
 * CharacterMstModel built by the shared factory singleton. The single-id lookup reads the whole
 * table and takes the first match. The list lookup filters by unique id and hands back a query
 * rather than a list.
 */
using UniRx;

using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using RenvaNix.Core;
using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Model.Character
{
    public class CharacterMstModelRepository : AriesSingleton<CharacterMstModelRepository>
    {
        public CharacterMstModelRepository()
        {
        }

        /// <summary>
        /// CharacterMstIdでCharacterMstModel取得.
        /// </summary>
        /// <param name="characterMstId">Character mst identifier.</param>
        public CharacterMstModel GetByCharacterMstId(int characterMstId)
        {
            // Find keeps the first record whose characterMstId matches, so duplicate ids resolve
            // to whichever comes first in the table.
            var characterMstRecord = Rdb.Instance.GetDataSync<CharacterMstRecord>().Find(rec => rec.characterMstId == characterMstId);
            return CharacterMstModelFactory.Instance.Create(characterMstRecord);
        }

        /// <summary>
        /// characterUniqueIdでList<CharacterMstModel>取得.
        /// </summary>
        /// <returns>The list by character unique identifier.</returns>
        /// <param name="characterUniqueId">Character unique identifier.</param>
        public IEnumerable<CharacterMstModel> GetListByCharacterUniqueId(int characterUniqueId)
        {
            var characterMstRecordList = Rdb.Instance.GetDataSync<CharacterMstRecord>();

            // The query is deferred: filtering and model creation run only when the caller
            // enumerates, and run again on each enumeration, so each pass creates new model
            // objects.
            return characterMstRecordList.Where(record => record.characterUniqueId == characterUniqueId)
                .Select(record => CharacterMstModelFactory.Instance.Create(record));
        }
    }
}
