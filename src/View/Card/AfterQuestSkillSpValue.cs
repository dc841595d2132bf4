/*
 * Shows the evolved card's quest skill SP value in the card info modal, digit-grouped and coloured
 * B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterQuestSkillSpValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後クエスト技能蓄積値
		[SerializeField]
		private Text afterQuestSkillSpValueText;

		public void SetAfterQuestSkillSpValueView(int afterQuestSkillSpValueNum)
		{
			// A negative value is logged and the old text is kept; zero is displayed.
			if(afterQuestSkillSpValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterQuestSkillSpValueText.text = "<color=#B42F00>" + afterQuestSkillSpValueNum.ToString("#,0") + "</color>";
		}
	}
}
