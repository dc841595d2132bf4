/*
 * Writes gold, silver and bronze medal counts into three Text fields. Each setter rejects a
 * negative count by logging an error with this component as context and leaving the text
 * unchanged. Zero is accepted and shown as "0".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// 不要カード納品完了・メダル取得表示
	/// </summary>
	public class GetMedalParts : MonoBehaviour
	{
#pragma warning disable 649
		// 表示
		[SerializeField] Text goldMedalValueText;
		[SerializeField] Text silverMedalValueText;
		[SerializeField] Text bronzeMedalValueText;
#pragma warning restore 649

		public void SetGoldMedalValueParts(int goldMedalValueNum)
		{
			// A negative count returns early, so the text keeps its previous value; 0 passes this
			// check.
			if (goldMedalValueNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			goldMedalValueText.text = goldMedalValueNum.ToString();
		}

		/// <summary>
		/// Silver uses the same negative-value check and early return as gold.
		/// </summary>
		public void SetSilverMedalValueParts(int silverMedalValueNum)
		{
			if (silverMedalValueNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			silverMedalValueText.text = silverMedalValueNum.ToString();
		}

		/// <summary>
		/// Bronze uses the same negative-value check and early return as gold.
		/// </summary>
		public void SetBronzeMedalValueParts(int bronzeMedalValueNum)
		{
			if (bronzeMedalValueNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			bronzeMedalValueText.text = bronzeMedalValueNum.ToString();
		}
	}
}
