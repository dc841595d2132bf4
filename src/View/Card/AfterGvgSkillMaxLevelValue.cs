/*
 * Shows the evolved card's arena skill maximum level in the card info modal. One setter writes the
 * bare number and the other prefixes "Lv."; SetActiveText shows or hides the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterGvgSkillMaxLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場技能最大レベル
		[SerializeField]
		private Text afterGvgSkillMaxLevelValueText;

		public void SetAfterGvgSkillMaxLevelValueView(int gvgSkillMaxLevelValueNum)
		{
			// A negative value is logged and the label keeps its old text.
			if(gvgSkillMaxLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterGvgSkillMaxLevelValueText.text = gvgSkillMaxLevelValueNum.ToString();
		}

		public void SetLimitBreakAfterGvgSkillMaxLevelValueView (int gvgSkillMaxLevelValueNum)
		{
			if(gvgSkillMaxLevelValueNum < 0){
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: 10 becomes "Lv.10", with no colour tag.
			afterGvgSkillMaxLevelValueText.text = "Lv."+ gvgSkillMaxLevelValueNum.ToString();
		}

		public void SetActiveText(bool isActive)
		{
			// This toggles the Text's own GameObject, not this component's object.
			afterGvgSkillMaxLevelValueText.gameObject.SetActive(isActive);
		}

	}
}
