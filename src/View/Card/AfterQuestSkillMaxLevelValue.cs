/*
 * Shows the evolved card's quest skill maximum level in the card info modal, either as a grouped
 * number or prefixed with "Lv.". SetActiveText shows or hides the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterQuestSkillMaxLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後クエスト技能最大レベル
		[SerializeField]
		private Text afterQuestSkillMaxLevelValueText;

		public void SetAfterQuestSkillMaxLevelValueView(int afterQuestSkillMaxLevelValueNum)
		{
			// A negative value is logged and the label keeps its old text.
			if(afterQuestSkillMaxLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterQuestSkillMaxLevelValueText.text = afterQuestSkillMaxLevelValueNum.ToString("#,0");
		}

		public void SetLimitBreakAfterQuestSkillMaxLevelValueView (int afterQuestSkillMaxLevelValueNum)
		{
			if(afterQuestSkillMaxLevelValueNum < 0){
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: 10 becomes "Lv.10"; 1000 would become "Lv.1,000" under comma grouping.
			afterQuestSkillMaxLevelValueText.text = "Lv." + afterQuestSkillMaxLevelValueNum.ToString("#,0");
		}

		public void SetActiveText(bool isActive)
		{
			// This toggles the Text's GameObject, not this component's own object.
			afterQuestSkillMaxLevelValueText.gameObject.SetActive(isActive);
		}
	}
}
