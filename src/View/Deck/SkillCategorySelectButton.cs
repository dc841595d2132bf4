/*
 * Button that, when executed with its event handler, reports the skill category set on it in the
 * Inspector through OnSelect.
 */
using Alice.EventHandler.Deck;
using Alice.Model.Skill;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    public class SkillCategorySelectButton : BaseButton<ISkillCategorySelectEventHandler> {
        /// <summary>
        /// スキルカテゴリ
        /// </summary>
        [SerializeField]
        private SkillCategory skillCategory;

        public override void Execute(ISkillCategorySelectEventHandler controller)
        {
            controller.OnSelect(skillCategory);
        }
    }
}
