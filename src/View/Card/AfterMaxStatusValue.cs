/*
 * Shows the four maximum stats after limit break for the evolved card: attack, defence, magic
 * attack and magic defence. Each is digit-grouped and coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterMaxStatusValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後限界突破ステータス
		[SerializeField]
		[Header("限界突破後最大ステータス")]
		private Text afterMaxAttackPowerValueText;

		[SerializeField]
		private Text afterMaxDefencePowerValueText;

		[SerializeField]
		private Text afterMaxMagicAttackPowerValueText;

		[SerializeField]
		private Text afterMaxMagicDefencePowerValueText;

		public void SetAfterMaxStatusValueView(int afterMaxAttackPowerValueNum, int afterMaxDefencePowerValueNum,int afterMaxMagicAttackPowerValueNum, int afterMaxMagicDefencePowerValueNum)
		{
			// All four values are checked before any label is written. If any one is negative, an
			// error is logged and none of the four labels change.
			if(afterMaxAttackPowerValueNum < 0 ||
				afterMaxDefencePowerValueNum < 0 ||
				afterMaxMagicAttackPowerValueNum < 0 ||
				afterMaxMagicDefencePowerValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			// The four labels receive their values in parameter order, so swapping two arguments
			// swaps what the labels show.
			afterMaxAttackPowerValueText.text = "<color=#B42F00>" + afterMaxAttackPowerValueNum.ToString("#,0") + "</color>";
			afterMaxDefencePowerValueText.text = "<color=#B42F00>" + afterMaxDefencePowerValueNum.ToString("#,0") + "</color>";
			afterMaxMagicAttackPowerValueText.text = "<color=#B42F00>" + afterMaxMagicAttackPowerValueNum.ToString("#,0") + "</color>";
			afterMaxMagicDefencePowerValueText.text = "<color=#B42F00>" + afterMaxMagicDefencePowerValueNum.ToString("#,0") + "</color>";
		}
	}
}
