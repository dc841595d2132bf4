/*
 * Reuses the common skill block but overwrites its label after the base SetUI, so the base call
 * must come first.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaPickupNightmareSkillView : GachaPickupCommonSkillView
	{
		private const string skillLabelString = "注目召喚技能";

		public override void SetUI(string skillName, Sprite skillIcon)
		{
			base.SetUI(skillName, skillIcon);
			this.skillLabelText.text = "注目召喚技能";
		}
	}
}
