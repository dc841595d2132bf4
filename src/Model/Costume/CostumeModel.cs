/*
 * Pairs a costume's master entry with its costume data entry in one object; the constructor stores
 * both references as given, with no null checks.
 */
namespace Alice.Model.Costume
{
    /// <summary>
    /// コスチュームDataのマスターマス
    /// </summary>
    public class CostumeModel
    {
        /// <summary>
        /// costumeMstModel
        /// 衣装マスタ
        /// </summary>
        public CostumeMstModel costumeMstModel;
        /// <summary>
        /// costumeDataModel
        /// 衣装データ
        /// </summary>
        public CostumeDataModel costumeDataModel;

        public CostumeModel(CostumeMstModel costumeMstModel, CostumeDataModel costumeDataModel)
        {
            this.costumeMstModel = costumeMstModel;
            this.costumeDataModel = costumeDataModel;
        }
    }
}
