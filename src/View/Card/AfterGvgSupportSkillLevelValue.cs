/*
 * Shows the evolved card's arena support skill level in the card info modal, digit-grouped. The
 * level is coloured B42F00 only when it differs from the level before evolution.
 */
using Alice.Config;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{	
	public class AfterGvgSupportSkillLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場補助技能レベル
		[SerializeField]
		private Text afterGvgSupportSkillLevelValueText;
		
		public void SetAfterGvgSupportSkillLevelValueView(int gvgSupportSkillLevelValueNum, int beforeGvgSupportSkillLevelValueNum, string defaultTextColorHexidecimal = "382F28")
		{
			if(gvgSupportSkillLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: before 2, after 5 gives B42F00; equal levels use the default colour, 382F28
			// unless the caller passes another.
			var textColor = gvgSupportSkillLevelValueNum == beforeGvgSupportSkillLevelValueNum ? defaultTextColorHexidecimal : "B42F00";

			afterGvgSupportSkillLevelValueText.text = ViewDefine.ColorText(gvgSupportSkillLevelValueNum.ToString("#,0"),textColor);
		}
	}
}
