/*
 * Shows four stats after evolution: attack, defence, magic attack and magic defence. Each is
 * compared with its value before evolution, so unchanged stats use 382F28 and changed ones use
 * B42F00. The values are then grouped with digit separators and passed through
 * ViewDefine.ColorText. Parameters come as two groups of four in the same order, after values
 * first and before values second.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Config;

namespace Alice.View.Card
{
	/// <summary>
	/// 進化後ステータス値
	/// </summary>
	public class AfterStatusValue : MonoBehaviour
	{
		[SerializeField]
		[Header("進化後ステータス")]
		private Text afterAttackPowerValueText;

		[SerializeField]
		private Text afterDefencePowerValueText;

		[SerializeField]
		private Text afterMagicAttackPowerValueText;

		[SerializeField]
		private Text afterMagicDefencePowerValueText;

		/// <summary>
		/// 進化後ステータス値
		/// </summary>
		/// <param name="attackPowerValueNum"></param>
		/// <param name="defencePowerValueNum"></param>
		/// <param name="magicAttackPowerValueNum"></param>
		/// <param name="magicDefencePowerValueNum"></param>
		public void SetAfterStatusValueView(int attackPowerValueNum, int defencePowerValueNum,
		                                    int magicAttackPowerValueNum, int magicDefencePowerValueNum,
		                                    int beforeAttackPowerValueNum, int beforeDefencePowerValueNum,
		                                    int beforeMagicAttackPowerValueNum, int beforeMagicDefencePowerValueNum)
		{			
			// If any one after value is negative, none of the four labels change, so old and new
			// stats are never mixed. Before values are not range-checked.
			if ((attackPowerValueNum < 0) || (defencePowerValueNum < 0) || (magicAttackPowerValueNum < 0) || (magicDefencePowerValueNum < 0)) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Unlike the skill level view, the unchanged color is fixed here and the caller cannot
			// override it. Example: attack 1500 after and 1500 before stays 382F28, while defence
			// 900 after and 850 before turns B42F00.
			string attackPowerTextColor = attackPowerValueNum == beforeAttackPowerValueNum ? "382F28" :
				                              "B42F00";
			string defencePowerTextColor = defencePowerValueNum == beforeDefencePowerValueNum ? "382F28" :
                                               "B42F00";
			string magicAttackPowerTextColor = magicAttackPowerValueNum == beforeMagicAttackPowerValueNum ? "382F28" :
                                                   "B42F00";
			string magicDefencePowerTextColor = magicDefencePowerValueNum == beforeMagicDefencePowerValueNum ? "382F28" :
                                                    "B42F00";

			// Each value is formatted before coloring, so 1500 is shown as 1,500.
			afterAttackPowerValueText.text = ViewDefine.ColorText(attackPowerValueNum.ToString("#,0"), attackPowerTextColor);
			afterDefencePowerValueText.text = ViewDefine.ColorText(defencePowerValueNum.ToString("#,0"), defencePowerTextColor);
			afterMagicAttackPowerValueText.text = ViewDefine.ColorText(magicAttackPowerValueNum.ToString("#,0"), magicAttackPowerTextColor);
			afterMagicDefencePowerValueText.text = ViewDefine.ColorText(magicDefencePowerValueNum.ToString("#,0"), magicDefencePowerTextColor);
		}
	}
}
