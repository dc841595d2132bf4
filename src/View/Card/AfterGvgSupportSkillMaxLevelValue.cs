/*
 * Shows the evolved card's arena support skill maximum level in the card info modal, either as a
 * bare grouped number or prefixed with "Lv.". SetActiveText shows or hides the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterGvgSupportSkillMaxLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場補助技能最大レベル
		[SerializeField]
		private Text afterGvgSupportSkillMaxLevelValueText;

		public void SetAfterGvgSupportSkillMaxLevelValueView(int gvgSupportSkillMaxLevelValueNum)
		{
			// A negative value is logged and the label keeps its old text.
			if(gvgSupportSkillMaxLevelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterGvgSupportSkillMaxLevelValueText.text = gvgSupportSkillMaxLevelValueNum.ToString("#,0");
		}

		public void SetLimitBreakAfterGvgSupportSkillMaxLevelValueView (int gvgSupportSkillMaxLevelValueNum)
		{
			if(gvgSupportSkillMaxLevelValueNum < 0){
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: 10 becomes "Lv.10", with no colour tag.
			afterGvgSupportSkillMaxLevelValueText.text = "Lv." + gvgSupportSkillMaxLevelValueNum.ToString("#,0");
		}

		//LB後の表示非表示
		public void SetActiveText(bool isActive)
		{
			// This toggles the Text's GameObject, not this component's own object.
			afterGvgSupportSkillMaxLevelValueText.gameObject.SetActive(isActive);
		}

	}
}
