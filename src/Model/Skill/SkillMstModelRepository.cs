/*
 * Reads skill master records from the local relational store and turns each one into a
 * SkillMstModel through the singleton factory.
 */
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using Aries.Http;
using Alice.Net.Http.Mission;

namespace Alice.Model.Skill
{
    public class SkillMstModelRepository : AriesSingleton<SkillMstModelRepository>
    {
        public List<SkillMstModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<Alice.Data.Mst.SkillMstRecord>();
            return records.Select(skillMstRecord => SkillMstModelFactory.Instance.Create(skillMstRecord)).ToList();
        }

        public SkillMstModel GetBySkillId(int skillMstId)
        {
            // Loads every stored skill record and keeps the first whose skillMstId equals the
            // argument. The result goes to the factory with no null check.
            return SkillMstModelFactory.Instance.Create(Rdb.Instance.GetDataSync<Alice.Data.Mst.SkillMstRecord>().Find(record => record.skillMstId == skillMstId));
        }

        public void DebugDeleteSkillMstRecord()
        {
            Rdb.Instance.DeleteAll<Alice.Data.Mst.SkillMstRecord>();
        }
    }
}
