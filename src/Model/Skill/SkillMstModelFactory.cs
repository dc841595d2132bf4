/*
 * Wraps a skill master record in a SkillMstModel through one shared factory instance, passing the
 * record on unchanged.
 */
using Aries.Common;

namespace Alice.Model.Skill
{
    public class SkillMstModelFactory : AriesSingleton<SkillMstModelFactory>
    {
        public SkillMstModel Create(Alice.Data.Mst.SkillMstRecord skillMstRecord)
        {
            return new SkillMstModel(skillMstRecord);
        }
    }
}
