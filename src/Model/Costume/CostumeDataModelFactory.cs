/*
 * Wraps a costume data record in a new CostumeDataModel; each call creates a separate model, even
 * for the same record.
 */
using Aries.Common;
using Alice.Data.Costume;
using Alice.Data.Character;

namespace Alice.Model.Costume {

	public class CostumeDataModelFactory : AriesSingleton<CostumeDataModelFactory> {

		public CostumeDataModel Create(CostumeDataRecord costumeDataRecord) {
			var costumeDataModel = new CostumeDataModel(costumeDataRecord);
			return costumeDataModel;
		}
	}
}
