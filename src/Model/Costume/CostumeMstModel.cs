/*
 * Holds a single costume master record, stored by the constructor as given and without checks.
 */
using Alice.Data.Mst;

namespace Alice.Model.Costume
{
    /// <summary>
    /// コスチュームDataのマスターマス
    /// </summary>
    public class CostumeMstModel
    {
        public CostumeMstRecord costumeMstRecord;

        public CostumeMstModel(CostumeMstRecord costumeMstRecord)
        {
            this.costumeMstRecord = costumeMstRecord;
        }
    }
}
