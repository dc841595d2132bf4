/*
 * Shows the card's name after evolution in the card info modal, always in the fixed colour B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterCardName : MonoBehaviour
	{
		//(カード情報モーダル)進化後カード名
		[SerializeField]
		private Text afterCardNameValueText;

		public void SetAfterCardNameValueView(string afterCardNameValueString)
		{
			// Null or empty input is logged and the previous text stays on screen.
			if(string.IsNullOrEmpty(afterCardNameValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterCardNameValueText.text = "<color=#B42F00>"+ afterCardNameValueString + "</color>";
		}
	}
}
