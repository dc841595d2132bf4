/*
 * Reads quest area group master records from Rdb, filters them by map, area, character or group
 * id, and turns each match into a model through the factory. GetAll and the map-id list go through
 * SortByCharacterOrderNo. The area-id list and the character-and-map sequence keep the order Rdb
 * gave. Single lookups return the first match, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestAreaGroupMstModelRepository : AriesSingleton<AliceQuestAreaGroupMstModelRepository>
    {
        public List<AliceQuestAreaGroupMstModel> GetAll()
        {
            var questAreaGroupMst = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>()
                .Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record));
            var list =  questAreaGroupMst.ToList();
            return SortByCharacterOrderNo(list);
        }

        public AliceQuestAreaGroupMstModel GetByQuestAreaGroupMstId(int questAreaGroupMstId)
        {
            var list = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>()
                .Where(record => record.questAreaGroupMstId == questAreaGroupMstId).ToList();

            // Records are filtered before models are built, so only matching rows are wrapped; if
            // several rows share the id, the first in source order wins.
            return list.Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record)).FirstOrDefault();
        }


        public List<AliceQuestAreaGroupMstModel> GetListByQuestMapMstId(int questMapMstId)
        {
            var list = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>()
                .Where(record => record.questMapMstId == questMapMstId).ToList();

            var aliceQuestAreaGroupMstModels =
                list.Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record)).ToList();

            return SortByCharacterOrderNo(aliceQuestAreaGroupMstModels);
        }
		
		public List<AliceQuestAreaGroupMstModel> GetListByQuestAreaMstId(int questAreaMstId)
        {
            var list = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>()
                .Where(record => record.questAreaMstId == questAreaMstId).ToList();

            // Unlike the map-id lookup, this list is not sorted, so it keeps Rdb's order.
            return list.Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record)).ToList();
        }

        public AliceQuestAreaGroupMstModel GetByAreaData(int questMapMstId,int characterOrderNo,int questAreaNo)
        {
            var list = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>();

            // All three fields must match; the result is null when no row does.
            var aliceQuestAreaGroupMstModel = list.Where(
                    model => {
                        return  model.questMapMstId == questMapMstId &&
                                model.characterOrderNo == characterOrderNo &&
                                model.questAreaNo == questAreaNo;
                    })
                .Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record)).FirstOrDefault();
            

            return aliceQuestAreaGroupMstModel;
        }

        private List<AliceQuestAreaGroupMstModel> SortByCharacterOrderNo(List<AliceQuestAreaGroupMstModel> list)
        {
            // Orders by CharacterOrderNo and breaks ties by QuestAreaNo; OrderBy is stable, so
            // rows equal on both keys keep their source order. Example: (order 2, area 1), (1, 3),
            // (1, 2) becomes (1, 2), (1, 3), (2, 1).
            return list.OrderBy(model => model.CharacterOrderNo).ThenBy(model => model.QuestAreaNo).ToList();
        }


        public IEnumerable<AliceQuestAreaGroupMstModel> GetByCharacterUniqueIdAndQuestMapMstId(int characterUniqueId,
            int questMapMstId)
        {
            var list = Rdb.Instance.GetDataSync<AliceQuestAreaGroupMstRecord>()
                .Where(record => record.characterUniqueId == characterUniqueId && record.questMapMstId == questMapMstId)
                .ToList();
            
            // Select is deferred, so each enumeration of the returned sequence builds new model
            // objects from the already filtered list.
            var modelList = list.Select(record => AliceQuestAreaGroupMstModelFactory.Instance.Create(record));

            return modelList;
        }

    }
}
