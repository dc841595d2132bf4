/*
 * A status panel showing level, max level and four stats, with an optional after-merge block. The
 * two SetCardMergeStatusView overloads differ only by argument count. The six-value form writes
 * current values and hides the afterCardMergeStatus container. The twelve-value form also shows
 * that container and fills it. A single container object is toggled here instead of each after
 * part separately.
 */
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// ステータスパネル
	/// </summary>
	public class CardMergeStatusView : MonoBehaviour
	{
#pragma warning disable 649
		// ステータス
		[Header("ステータス")]
		[SerializeField] LevelValue levelValue;
		/// <summary>
		/// These three current-value widgets are written by both overloads.
		/// </summary>
		[SerializeField] LevelMaxValue levelMaxValue;
		[SerializeField] StatusValue statusValue;

		// 合成後ステータス
		[Header("合成後ステータス")]
		[SerializeField] GameObject afterCardMergeStatus;
		/// <summary>
		/// These after-merge widgets sit under afterCardMergeStatus and are written only by the
		/// twelve-value overload.
		/// </summary>
		[SerializeField] AfterLevelValue afterLevelValue;
		[SerializeField] AfterLevelMaxValue afterLevelMaxValue;
		[SerializeField] AfterStatusValue afterStatusValue;
#pragma warning restore 649

		/// <summary>
		/// ステータスビュー設定
		/// </summary>
		public void SetCardMergeStatusView(
			int levelValueNum, 
			int levelMaxValueNum, 
			int attackValueNum, 
			int defenceValueNum, 
			int magicAttackValueNum, 
			int magicDefenceValueNum
			)
		{
			levelValue.SetLevelValueView(levelValueNum);
			levelMaxValue.SetLevelMaxValueView(levelMaxValueNum);
			statusValue.SetStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum, magicDefenceValueNum);
			
			// Hiding the container hides any preview values left from an earlier twelve-value
			// call.
			afterCardMergeStatus.SetActive(false);
		}

		/// <summary>
		/// ステータスビュー設定（合成あり）
		/// </summary>
		public void SetCardMergeStatusView(
			int levelValueNum,
			int levelMaxValueNum,
			int afterLevelValueNum,
			int afterLevelMaxValueNum,
			int attackValueNum,
			int defenceValueNum,
			int magicAttackValueNum,
			int magicDefenceValueNum,
			int afterAttackValueNum,
			int afterDefenceValueNum,
			int afterMagicAttackValueNum,
			int afterMagicDefenceValueNum
		)
		{
			levelValue.SetLevelValueView(levelValueNum);
			levelMaxValue.SetLevelMaxValueView(levelMaxValueNum);
			statusValue.SetStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum, magicDefenceValueNum);
			
			// The container is made visible before its child widgets are filled.
			afterCardMergeStatus.SetActive(true);
			// The preview level is compared against levelValueNum, using the same colour string as
			// the other views.
			afterLevelValue.SetAfterLevelValueView(afterLevelValueNum, levelValueNum, "382F28");
			afterLevelMaxValue.SetAfterLevelMaxValueView(afterLevelMaxValueNum);
			// As in CardMergeStatusParts, the after stats come first and the current stats follow.
			afterStatusValue.SetAfterStatusValueView(
				afterAttackValueNum, 
				afterDefenceValueNum, 
				afterMagicAttackValueNum, 
				afterMagicDefenceValueNum, 
				attackValueNum, 
				defenceValueNum, 
				magicAttackValueNum, 
				magicDefenceValueNum
			);
		}
	}
}
