/*
 * Draws a support member's skill experience bar. The current value divided by the total sets the
 * normal bar's width out of 103 px. A ratio of exactly 1 swaps the normal bar and its percentage
 * label for the max bar and max label. Negative input is logged and leaves the display as it was.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// サポートメンバーのスキルの経験値バー
	/// </summary>
	public class QuestSupportSkillExpGauge : MonoBehaviour
	{
		/// <summary>
		/// 経験値パーセント百分率
		/// </summary>
		private float skillExpPercentGaugePercentage;

		/// <summary>
		/// 経験値パーセント表示
		/// </summary>
		[SerializeField]
		private GameObject questSupportSkillNextLevelExpPersentageValueText;

		/// <summary>
		/// 経験値パーセント表示 max
		/// </summary>
		[SerializeField]
		private GameObject questSupportSkillNextLevelExpPersentageMaxValueText;

		/// <summary>
		/// 経験値パーセント最大値バー長さ 103px
		/// </summary>
		private float skillExpPercentGaugeBarMaxSize = 103;

		/// <summary>
		/// 経験値パーセントバー幅 16px
		/// </summary>
		private float skillExpPercentGaugeBarHeightSize = 16;

		/// <summary>
		/// 経験値パーセント表示
		/// </summary>
		[SerializeField]
		private GameObject questSupportSkillExpGaugeNormalBar;

		/// <summary>
		/// 経験値パーセント表示 max
		/// </summary>
		[SerializeField]
		private GameObject questSupportSkillExpGaugeMaxBar;

		/// <summary>
		/// サポートメンバーのスキルの経験値バー用
		/// </summary>
		/// <param name="questSupportSkillExpPercentValue">現在の経験値</param>
		/// <param name="questSupportSkillExpPercentTotalValue">経験値の合計</param>
		public void SetQuestSupportSkillExpPercentGaugeBar(float questSupportSkillExpPercentValue, float questSupportSkillExpPercentTotalValue)
		{
			// If either argument is below zero the method stops, and the bar, labels and stored
			// ratio keep what the previous call set.
			if (questSupportSkillExpPercentValue < 0 ||
				questSupportSkillExpPercentTotalValue < 0)
			{
				Debug.LogError("値が存在いない", this.gameObject);
				return;
			}

			// 経験値パーセント百分率
			this.skillExpPercentGaugePercentage = questSupportSkillExpPercentValue / questSupportSkillExpPercentTotalValue;

			// スキル経験値バーをいろいろ変える
			if (this.skillExpPercentGaugePercentage == 1f) {
				// Only an exact ratio of 1, such as 200 over 200, reaches this branch; 199.9 over
				// 200 still shows the normal bar.
				questSupportSkillExpGaugeNormalBar.SetActive (false);
				questSupportSkillNextLevelExpPersentageValueText.SetActive (false);
				questSupportSkillNextLevelExpPersentageMaxValueText.SetActive (true);

				questSupportSkillExpGaugeMaxBar.SetActive (true);
			} else {
				// Any other ratio shows the normal bar and the percentage label and hides both max
				// objects.
				questSupportSkillExpGaugeNormalBar.SetActive (true);
				questSupportSkillNextLevelExpPersentageValueText.SetActive (true);
				questSupportSkillNextLevelExpPersentageMaxValueText.SetActive (false);

				questSupportSkillExpGaugeMaxBar.SetActive (false);
			}
			// Width is the ratio times 103 px at a fixed 16 px height, so 50 over 200 gives 0.25
			// and 25.75 px. The width is set even when the normal bar is hidden.
			questSupportSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(this.skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, this.skillExpPercentGaugeBarHeightSize);
			// The label shows the first argument itself with a percent sign, not the computed
			// ratio, so 50 over 200 reads 50%.
			questSupportSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = questSupportSkillExpPercentValue.ToString () + "%";
		}
	}
}
