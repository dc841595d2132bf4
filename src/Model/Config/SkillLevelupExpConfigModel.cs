/*
 * Exposes the stored skill level-up experience array through a model built by its factory
 * singleton.
 */
using RenvaNix.Core.Local;
using Aries.Common;
using Alice.Data.CardMerge;

namespace Alice.Model.Config
{
    public class SkillLevelupExpConfigModelFactory : AriesSingleton<SkillLevelupExpConfigModelFactory> 
    {
		public SkillLevelupExpConfigModel Create(SkillLevelupExpConfigValue skillLevelupExpConfigValue)
		{
			return new SkillLevelupExpConfigModel(skillLevelupExpConfigValue);
		}
	}

    public class SkillLevelupExpConfigModel
    {
		private SkillLevelupExpConfigValue skillLevelupExpConfigValue;

		public SkillLevelupExpConfigModel(SkillLevelupExpConfigValue skillLevelupExpConfigValue)
		{
            this.skillLevelupExpConfigValue = skillLevelupExpConfigValue; 
        }

		/// <summary>
		/// Returns the stored array itself rather than a copy, so changing its elements changes the
		/// value the model wraps.
		/// </summary>
		public int[] LevelupExp { get { return skillLevelupExpConfigValue.levelupExp; } }
    }
}
