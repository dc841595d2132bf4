/*
 * Shows the evolved card's arena skill SP value in the card info modal, digit-grouped and coloured
 * B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;


namespace Alice.View.Card
{
	public class AfterGvgSkillSpValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後競技場技能蓄積値
		[SerializeField]
		private Text afterGvgSkillSpValueText;
		
		public void SetAfterGvgSkillSpValueView(int afterGvgSkillSpValueNum)
		{
			// A negative value is logged and the old text is kept; zero is displayed.
			if(afterGvgSkillSpValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterGvgSkillSpValueText.text = "<color=#B42F00>" + afterGvgSkillSpValueNum.ToString("#,0")+ "</color>";
		}
	}
}
