/*
 * Shows the evolved card's medal cost in the card info modal. Zero is shown plainly and any
 * positive amount is coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{	
		public class AfterMedalValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後メダル消費数
		[SerializeField]
		private Text afterMedalValueText;

		public void SetMedalValueView(int medalValueNum)
		{
			// A negative value is logged and the label keeps its old text.
			if(medalValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			// Example: 0 is written as "0" with no tag, while 1500 becomes "1,500" inside the
			// B42F00 colour tag.
			if(medalValueNum == 0){
				afterMedalValueText.text = medalValueNum.ToString("#,0");
			}else{
				afterMedalValueText.text = "<color=#B42F00>" + medalValueNum.ToString("#,0") + "</color>";
			}
		}
	}
}
