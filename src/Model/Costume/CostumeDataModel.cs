/*
 * Holds one costume data record in a public field, set by the constructor.
 */
using Alice.Data.Costume;
using Alice.Data.Character;

namespace Alice.Model.Costume {
    public class CostumeDataModel {

		public CostumeDataRecord costumeDataRecord;

        public CostumeDataModel(CostumeDataRecord costumeDataRecord) {
            this.costumeDataRecord = costumeDataRecord;
        }
    }
}
