/*
 * Shows the evolved card's quest skill level in the card info modal, digit-grouped. The level is
 * coloured B42F00 only when it differs from the level before evolution.
 */
using Alice.Config;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	public class AfterQuestSkillLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後クエスト技能レベル
		[SerializeField]
		private Text afterQuestSkillLevelValueText;

		public void SetAfterQuestSkillLevelValueView(int questSkillLevelValueNum, int beforeQuestSkillLevelValueNum, string defaultTextColorHexidecimal = "382F28")
		{
			if(questSkillLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: before 1, after 3 gives B42F00; equal levels use the default colour, 382F28
			// unless the caller passes another.
			var textColor = questSkillLevelValueNum == beforeQuestSkillLevelValueNum ? defaultTextColorHexidecimal : "B42F00";

			afterQuestSkillLevelValueText.text = ViewDefine.ColorText(questSkillLevelValueNum.ToString("#,0"),textColor);
		}
	}
}
