/*
 * Writes one guild's name, points, result icon and rank into a result panel, and hands the guild
 * id to its detail button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：大競技場正賽結果：結果報告_ギルド情報View
	/// </summary>
	public class GvgEventBattleGuildResultView : MonoBehaviour
	{
		[SerializeField] private Text guildNameText;
		[SerializeField] private Text guildPointText;
		[SerializeField] private Image resultIconImage;
		[SerializeField] private Text rankPointValueText;
		[SerializeField] private GvgEventGuildDetailButton gvgEventGuildDetailButton;

		public void SetUI(
			int guildDataId,
			string guildName,
			int guildPoint,
			int ranking,
			Sprite resultIconImageSprite
		)
		{
			this.guildNameText.text = guildName;
			this.guildPointText.text = guildPoint.ToString();
			this.resultIconImage.sprite = resultIconImageSprite;
			// The rank gets digit grouping and a 名 suffix, e.g. 1234 gives 1,234名. The points on
			// the line above have no grouping.
			this.rankPointValueText.text = ranking.ToString( "#,0" ) + "名";
			// An id of 0 makes the detail button ignore clicks.
			this.gvgEventGuildDetailButton.SetGuildDataId( guildDataId );
		}
	}
}
