/*
 * Loads every campaign master record from the local database on each call and maps the records to
 * models, with lookups by campaign id and by stage id.
 */
using System.Collections.Generic;
using System.Linq;
using RenvaNix;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestCampaignMstModelRepository : AriesSingleton<QuestCampaignMstModelRepository>
    {
        /// <summary>
        /// alldatamodel
        /// </summary>
        public IEnumerable<QuestCampaignMstModel> GetAll()
        {
            List<QuestCampaignMstRecord> questCampaignMstRecord = Rdb.Instance.GetDataSync<QuestCampaignMstRecord>();

            // Select is lazy, so models are built only as the caller enumerates, and each
            // enumeration builds fresh ones.
            return questCampaignMstRecord.Select((QuestCampaignMstRecord record) =>
                QuestCampaignMstModelFactory.Instance.Create(record));
        }

        public QuestCampaignMstModel GetByQuestCampaignMstId(int questCampaignMstId)
        {
            // Scans linearly and returns the first match, or null when no campaign has this id.
            return this.GetAll().Where((QuestCampaignMstModel model) => model.QuestCampaignMstId == questCampaignMstId).FirstOrDefault();
        }

        public QuestCampaignMstModel GetByQuestStageMstId(int questStageMstId)
        {
            // If several campaigns share a stage id, only the first in record order is returned.
            return this.GetAll().Where((QuestCampaignMstModel model) => model.QuestStageMstId == questStageMstId).FirstOrDefault();
        }
    }
}
