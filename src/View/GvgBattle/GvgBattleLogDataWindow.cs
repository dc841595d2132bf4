/*
 * Fills one log window entry from a history record in the same way as the list row. When
 * isOwnGuild is 1 it also swaps the border sprite and tints the background.
 */
using Alice.Data.GvgBattle;
using Alice.Model.GvgBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
	/// <summary>
	/// 出力するログデータのプレハブ
	/// </summary>
	public class GvgBattleLogDataWindow : MonoBehaviour
	{
		#region フィールド

		[SerializeField]
		private Image playerNamaBaseImage;
		[SerializeField]
		private Text timerText;
		[SerializeField]
		private Text playerNameText;
		[SerializeField]
		private Text LogText;
		[SerializeField]
		private Image borderImage;
		[SerializeField]
		private Image backgroundImage;
		[SerializeField]
		private Sprite borderImageEnemy;
		[SerializeField]
		private Sprite baseImageEnemy;

		/// <summary>
		/// Opaque RGB 255, 236, 234, used as the background tint for entries with isOwnGuild 1.
		/// </summary>
		private Color32 enemyColor = new Color32(255, 236, 234, 255);
		#endregion

		#region メソッド
		public void Init(GvgBattleHistoryRecord data)
		{
			//IDが0であれば
			if (data.userId == 0)
			{
				// A userId of 0 removes the entry, and the return stops field writes on an object
				// that stays alive until the end of the frame.
				Destroy(this.gameObject);
				return;
			}
			var playerModel = Aries.Common.AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(data.userId);

			playerNameText.text = playerModel.Name;
			LogText.text = data.readableText;

			timerText.text = data.actTime.ToLongTimeString();

			if (data.isOwnGuild == 1)
			{
				borderImage.sprite = borderImageEnemy;
				playerNamaBaseImage.sprite = baseImageEnemy;
				backgroundImage.color = enemyColor;
			}
		}

		#endregion
	}
}
