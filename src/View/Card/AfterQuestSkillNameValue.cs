/*
 * Shows the evolved card's quest skill name in the card info modal, coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterQuestSkillNameValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後クエスト技能名
		[SerializeField]
		private Text afterQuestSkillNameValueText;

		public void SetAfterQuestSkillNameValueView(string afterQuestSkillNameValueString)
		{
			// Null or empty text is logged, and the previous name stays on screen.
			if(string.IsNullOrEmpty(afterQuestSkillNameValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterQuestSkillNameValueText.text = "<color=#B42F00>" + afterQuestSkillNameValueString + "</color>";
		}
	}
}
