/*
 * Exposes the stored skill merge bonus factors as read-only float properties.
 * SkillMergeConfigModelFactory, a singleton, builds the model around a SkillMergeConfigValue.
 */
using Aries.Common;
using Alice.Data.CardMerge;

namespace Alice.Model.Config
{
    /// <summary>
    /// スキル
    /// </summary>
    public class SkillMergeConfigModel
    {
        /// <summary>
        /// Each property reads this value on every access, and nothing is copied at construction. A
        /// null value is stored as is and makes the properties throw when read.
        /// </summary>
        private SkillMergeConfigValue skillMergeConfigValue;

        public SkillMergeConfigModel(SkillMergeConfigValue skillMergeConfigValue)
        {
            this.skillMergeConfigValue = skillMergeConfigValue;
        }

        /// <summary>
        /// 属性ボーナス
        /// </summary>
        public float SameAttr
        {
            get { return skillMergeConfigValue.sameAttr; }
        }

        /// <summary>
        /// 名前ボーナス
        /// </summary>
        public float SameName
        {
            get { return skillMergeConfigValue.sameName; }
        }


        /// <summary>
        /// 属性ボーナスが存在する場合
        /// </summary>
        public float EvolBonus
        {
            get { return skillMergeConfigValue.evolBonus; }
        }
    }


    /// <summary>
    /// Declared after the model, this singleton factory is the one ConfigRepository uses to build
    /// it.
    /// </summary>
    public class SkillMergeConfigModelFactory : AriesSingleton<SkillMergeConfigModelFactory>
    {
        public SkillMergeConfigModel Create(SkillMergeConfigValue skillMergeConfigValue)
        {
            return new SkillMergeConfigModel(skillMergeConfigValue);
        }
    }
}
