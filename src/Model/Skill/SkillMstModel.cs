/*
 * Wraps one skill master record as a read-only model. Each property reads a field of the stored
 * record on access, and only RangeType converts the value it reads.
 */
using System;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.Skill
{
    // OOPoint Ordinary Object
	public class SkillMstModel
	{
        /// <summary>
        /// This is the model's only state. It is set once by the constructor and never replaced.
        /// </summary>
        Alice.Data.Mst.SkillMstRecord skillMstRecord;
                                                            
        public SkillMstModel(Alice.Data.Mst.SkillMstRecord skillMstRecord)
        {
            this.skillMstRecord = skillMstRecord;
        }

        public int SkillMstId { get { return skillMstRecord.skillMstId; } }
        public int Category { get { return skillMstRecord.category; } }
        public int RoleType { get { return skillMstRecord.roleType; } }
        public int SetEffectSeriesId { get { return skillMstRecord.setEffectSeriesId; } }
        public string Name { get { return skillMstRecord.name; } }
        public string Description { get { return skillMstRecord.description; } }
        public int AttackEffect { get { return skillMstRecord.attackEffect; } }
        public int Sp { get { return skillMstRecord.sp; } }
        public int MaxLevel { get { return skillMstRecord.maxLevel; } }
        public string ResourceName { get { return skillMstRecord.resourceName; } }
        public int Type { get { return skillMstRecord.type; } }
		public string TypeLabel { get { return skillMstRecord.typeLabel; } }
        /// <summary>
        /// Converts the stored rangeType to SkillRange by an explicit cast on each read. It is the
        /// only property that does not return the field's value unchanged.
        /// </summary>
        public SkillRange RangeType { get { return (SkillRange)skillMstRecord.rangeType; } }
		public int AutoSkillPercentageType { get { return skillMstRecord.autoSkillPercentageType; } }
    }
}
