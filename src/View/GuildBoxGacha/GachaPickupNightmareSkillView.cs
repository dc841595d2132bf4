/*
 * Shows the same skill name and icon as the common skill view, then replaces its label with a
 * fixed label string for this pickup kind.
 */
using UnityEngine;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupNightmareSkillView : GachaPickupCommonSkillView
    {
        private const string skillLabelString = "注目召喚技能";
        
        public override void SetUI(string skillName, Sprite skillIcon)
        {
            base.SetUI(skillName, skillIcon);
            
            skillLabelText.text = skillLabelString;
        }
    }
}
