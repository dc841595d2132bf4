/*
 * Wraps protector skill master rows as read-only models and looks them up either all at once or by
 * skill id. The repository reads the records from the Rdb singleton and filters them with LINQ
 * where needed. It passes each record to the factory singleton, which constructs a model around
 * it. Properties read the stored record's fields directly.
 */
using System;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Skill
{
    // OOPoint Ordinary Object
	public class ProtectorSkillMstModel
	{
        /// <summary>
        /// This is the model's only state, and every property reads this record on access.
        /// </summary>
        Alice.Data.Mst.ProtectorSkillMstRecord protectorSkillMstRecord;
                                                            
        public ProtectorSkillMstModel(Alice.Data.Mst.ProtectorSkillMstRecord protectorSkillMstRecord)
        {
            this.protectorSkillMstRecord = protectorSkillMstRecord;
        }

        public int ProtectorSkillMstId { get { return protectorSkillMstRecord.protectorSkillMstId; } }
        public int Attribute { get { return protectorSkillMstRecord.attribute; } }
        public int CardDetailType { get { return protectorSkillMstRecord.cardDetailType; } }
        public int Rate { get { return protectorSkillMstRecord.rate; } }
        public string Name { get { return protectorSkillMstRecord.name; } }
        public string Description { get { return protectorSkillMstRecord.description; } }
        public int MaxLevel { get { return protectorSkillMstRecord.maxLevel; } }
    }

    public class ProtectorSkillMstModelFactory : AriesSingleton<ProtectorSkillMstModelFactory>
    {
        public ProtectorSkillMstModel Create(Alice.Data.Mst.ProtectorSkillMstRecord protectorSkillMstRecord)
        {
            return new ProtectorSkillMstModel(protectorSkillMstRecord);
        }
    }

    public class ProtectorSkillMstModelRepository : AriesSingleton<ProtectorSkillMstModelRepository>
    {
        public IEnumerable<ProtectorSkillMstModel> GetAll()
        {
            var protectorSkillMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ProtectorSkillMstRecord>();

            // Select is deferred, so models are created on enumeration, and each pass makes new
            // instances.
            return protectorSkillMstRecordList.Select(protectorSkillMstRecord =>
            {
                return AriesSingleton<ProtectorSkillMstModelFactory>.Instance.Create(protectorSkillMstRecord);
            });
        }

        public ProtectorSkillMstModel GetBySkillId(int skillMstId)
        {
            // Where is lazy, so records are tested only until FirstOrDefault finds a match.
            var protectorSkillMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ProtectorSkillMstRecord>()
                .Where((record) => record.protectorSkillMstId == skillMstId);
            // If several records share the id, the first in Rdb order wins. If none does,
            // FirstOrDefault on the model sequence returns null, unlike lookups that wrap the
            // record before picking it.
            return protectorSkillMstRecordList.Select(protectorSkillMstRecord =>
            {
                return AriesSingleton<ProtectorSkillMstModelFactory>.Instance.Create(protectorSkillMstRecord);
            }).FirstOrDefault();
        }
    }
}
