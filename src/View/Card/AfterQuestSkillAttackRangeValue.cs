/*
 * Shows the evolved card's quest skill attack range as ready-made text in the card info modal,
 * coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterQuestSkillAttackRangeValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後クエスト技能攻撃範囲
		[SerializeField]
		private Text afterQuestSkillAttackRangeValueText;

		public void SetAfterQuestSkillAttackRangeValueView(string afterQuestSkillAttackRangeValueString)
		{
			// Null or empty text is logged, and the label keeps whatever it showed before.
			if(string.IsNullOrEmpty(afterQuestSkillAttackRangeValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterQuestSkillAttackRangeValueText.text = "<color=#B42F00>" + afterQuestSkillAttackRangeValueString + "</color>";
		}
	}
}
