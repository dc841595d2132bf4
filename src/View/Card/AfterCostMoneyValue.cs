/*
 * Shows the evolved card's enhancement cost in the card info modal, with digit grouping, in the
 * fixed colour B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
    public class AfterCostMoneyValue : MonoBehaviour
    {
		//(カード情報モーダル)進化後カード強化費用
		[SerializeField]
		private Text moneyValueText;

		public void SetAfterMoneyValueView(int moneyValueNum)
		{
			// Zero is displayed. A negative value is logged and leaves the old text unchanged.
			if(moneyValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			// "#,0" groups digits, so 12345 becomes "12,345" under a culture that uses comma
			// grouping.
			moneyValueText.text = "<color=#B42F00>" + moneyValueNum.ToString("#,0") + "</color>";
		}
    }
}
