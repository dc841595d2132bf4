/*
 * Turns ability master records from the local Rdb store into models through
 * CharacterAbilityMstModelFactory. Both methods return deferred queries, so models are created
 * anew on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;


namespace Alice.Model.Mst {

	public class CharacterAbilityMstModelRepository : AriesSingleton<CharacterAbilityMstModelRepository> {

		public IEnumerable<CharacterAbilityMstModel> GetAll() {

			var characterAbilityMstRecordItr = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterAbilityMstRecord>();

			var modelItr = characterAbilityMstRecordItr.Select(rec => { 

				var characterAbilityMstModel = AriesSingleton<CharacterAbilityMstModelFactory>.Instance.Create(rec);

				return characterAbilityMstModel;
			});

			return modelItr;
		}

		public IEnumerable<CharacterAbilityMstModel> GetByMstId(int characterMstId) {

			var characterAbilityMstRecordItr = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterAbilityMstRecord>();

			// Filters on characterMstId before mapping, so only matching records become models.
			// CharacterModelFactory instead filters GetAll, where every record is mapped first.
			var modelItr = characterAbilityMstRecordItr
				.Where(rec => rec.characterMstId == characterMstId)
				.Select(rec => { 
					var characterAbilityMstModel = AriesSingleton<CharacterAbilityMstModelFactory>.Instance.Create(rec);

					return characterAbilityMstModel;
				});

			return modelItr;
		}
	}
}
