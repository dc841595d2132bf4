/*
 * Reads quest area master records from Rdb and wraps each one through the factory; the id and map
 * lookups both start from GetAll and filter the built list.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestAreaMstModelRepository : AriesSingleton<AliceQuestAreaMstModelRepository>
    {
        public List<AliceQuestAreaMstModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<AliceQuestAreaMstRecord>();
            var models = records.Select(record => AliceQuestAreaMstModelFactory.Instance.Create(record));
            return models.ToList();
        }

        public AliceQuestAreaMstModel GetByQuestAreaMstId(int questAreaMstId)
        {
            // Every record is wrapped before searching, so each lookup builds one model per row;
            // null is returned when no id matches.
            var list = this.GetAll();
            return list.FirstOrDefault(model => model.QuestAreaMstId == questAreaMstId);
        }

        public List<AliceQuestAreaMstModel> GetListByQuestMapMstId(int questMapMstId)
        {
            var list = this.GetAll();
            return list.Where(model => model.QuestMapMstId == questMapMstId).ToList();
        }
    }
}
