/*
 * Shows the evolved card's arena skill level in the card info modal. The level is coloured B42F00
 * only when it differs from the level before evolution.
 */
using Alice.Config;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	public class AfterGvgSkillLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場技能レベル
		[SerializeField]
		private Text afterGvgSkillLevelValueText;

		public void SetAfterGvgSkillLevelValueView(int gvgSkillLevelValueNum,int beforeGvgSkillLevelValueNum,string defaultTextColorHexidecimal = "382F28")
		{
			if(gvgSkillLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: before 3, after 4 gives B42F00; before 4, after 4 gives the default colour,
			// 382F28 unless the caller passes another.
			var textColor = gvgSkillLevelValueNum == beforeGvgSkillLevelValueNum ? defaultTextColorHexidecimal : "B42F00";

			// Unlike most siblings, this uses plain ToString, so 1200 is shown as "1200" with no
			// grouping.
			afterGvgSkillLevelValueText.text = ViewDefine.ColorText(gvgSkillLevelValueNum.ToString(),textColor);
		}
	}
}
