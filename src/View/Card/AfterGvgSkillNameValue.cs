/*
 * Shows the evolved card's arena skill name in the card info modal, coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterGvgSkillNameValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場技能名
		[SerializeField]
		private Text afterGvgSkillNameValueText;

		public void SetAfterGvgSkillNameValueView(string afterGvgSkillNameValueString)
		{
			// Null or empty text is logged and the label is left as it was.
			if(string.IsNullOrEmpty(afterGvgSkillNameValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterGvgSkillNameValueText.text = "<color=#B42F00>"+  afterGvgSkillNameValueString + "</color>" ;
		}
	}
}
