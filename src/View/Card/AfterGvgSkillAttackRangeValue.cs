/*
 * Shows the evolved card's arena skill attack range as ready-made text in the card info modal,
 * coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterGvgSkillAttackRangeValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場技能攻撃範囲
		[SerializeField]
		private Text afterGvgSkillAttackRangeValueText;

		public void SetAfterGvgSkillAttackRangeValueView(string afterGvgSkillAttackRangeValueString)
		{
			// Null or empty text is logged and the label keeps whatever it showed before.
			if(string.IsNullOrEmpty(afterGvgSkillAttackRangeValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterGvgSkillAttackRangeValueText.text = "<color=#B42F00>" + afterGvgSkillAttackRangeValueString + "</color>";
		}
	}
}
