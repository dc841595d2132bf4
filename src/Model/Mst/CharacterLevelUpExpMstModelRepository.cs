/*
 * Reads every level-up experience master record from the local Rdb store and maps each one through
 * the singleton factory. The Select is deferred, so models are built only when the result is
 * enumerated, and built again on each later enumeration.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;


namespace Alice.Model.Mst {

    public class CharacterLevelUpExpMstModelRepository : AriesSingleton<CharacterLevelUpExpMstModelRepository> {

        public IEnumerable<CharacterLevelUpExpMstModel> GetAll() {
            var CharacterLevelUpExpMstRecordItr = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterLevelUpExpMstRecord>();

            var modelItr = CharacterLevelUpExpMstRecordItr.Select(characterLevelUpExpMstRecord => { 
                var characterLevelUpExpMstModel = AriesSingleton<CharacterLevelUpExpMstModelFactory>.Instance.Create(characterLevelUpExpMstRecord);

                return characterLevelUpExpMstModel;
            });

            return modelItr;
        }
    }
}
