/*
 * Builds a campaign model from one record, passing the record through unchanged, so a null record
 * yields a model whose Exists is false.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestCampaignMstModelFactory : AriesSingleton<QuestCampaignMstModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestCampaignMstModel Create(QuestCampaignMstRecord questCampaignMstRecord)
        {
            QuestCampaignMstModel model = new QuestCampaignMstModel(questCampaignMstRecord);

            return model;
        }
    }
}
