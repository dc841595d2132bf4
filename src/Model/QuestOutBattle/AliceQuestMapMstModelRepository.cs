/*
 * Reads quest map master records from Rdb and wraps them through the factory. It then filters by
 * id, by group, by type and group, or by type, group and level. Each lookup calls GetAll again and
 * filters that result.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestMapMstModelRepository : AriesSingleton<AliceQuestMapMstModelRepository>
    {
        public IEnumerable<AliceQuestMapMstModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<AliceQuestMapMstRecord>();
            var models = records.Select(record => AliceQuestMapMstModelFactory.Instance.Create(record));
            // Returned without ToList, so models are built lazily and rebuilt on every
            // enumeration.
            return models;
        }

        public AliceQuestMapMstModel GetByQuestMapMstId(int questMapMstId)
        {
            var all = this.GetAll();
            return all.FirstOrDefault(model => model.QuestMapMstId == questMapMstId);
        }

        public List<AliceQuestMapMstModel> GetListByMapGroup(int mapGroup)
        {
            var all = this.GetAll();
            // Compares the record's raw group integer, since MapGroup is only a cast of it.
            return all.Where(model => (int) model.MapGroup == mapGroup).ToList();
        }

        public List<AliceQuestMapMstModel> GetListByMapTypeAndGroup(QuestMapType questMapType, QuestMapGroupType questMapGroupType)
        {
            var all = this.GetAll();
            return all.Where(model => 
                               model.MapType == questMapType && model.MapGroup == questMapGroupType).ToList();
        }

        public AliceQuestMapMstModel GetByMapTypeAndGroupAndLevel(QuestMapType questMapType, QuestMapGroupType questMapGroupType, QuestLevelType questLevelType)
        {
            var all = this.GetAll();
            // Returns the first row matching all three values in source order, or null when none
            // does.
            var aliceQuestMapMstModel = all.FirstOrDefault(model => 
                model.MapType == questMapType && model.MapGroup == questMapGroupType && model.MapGroupLv == questLevelType);
            
            return aliceQuestMapMstModel;
        }
    }
}
