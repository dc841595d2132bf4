/*
 * Fills the two result panels of a final match from the schedule model. If the own id equals guild
 * A's id, A goes to the own panel and B to the enemy panel; otherwise the sides swap. Each panel's
 * win or lose sprite comes from IsGuildAVictory, so the two panels always get opposite sprites.
 */
using UnityEngine;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：大競技場正賽結果：結果報告_自ギルドの上位にくるViewの親
	/// </summary>
	public class GvgEventBattleGuildResultParentView : MonoBehaviour
	{
		[SerializeField] GvgEventBattleGuildResultView ownGuildResultView;
		[SerializeField] GvgEventBattleGuildResultView enemyGuildResultView;
		/// <summary>
		/// These two sprites are handed to each panel as its result icon.
		/// </summary>
		[SerializeField] Sprite guildResultViewWinImageSprite;
		[SerializeField] Sprite guildResultViewLoseImageSprite;

		public void SetUI( GvgEventSelectionScheduleModel gvgEventSelectionScheduleModel, int ownGuildDataId )
		{
			if( gvgEventSelectionScheduleModel.GuildDataIdA == ownGuildDataId ) {

				ownGuildResultView.SetUI(
					gvgEventSelectionScheduleModel.GuildDataIdA,
					gvgEventSelectionScheduleModel.GuildDataNameA,
					gvgEventSelectionScheduleModel.TotalGuildPointA,
					gvgEventSelectionScheduleModel.RankingA,
					gvgEventSelectionScheduleModel.IsGuildAVictory() ? guildResultViewWinImageSprite : guildResultViewLoseImageSprite
				);

				enemyGuildResultView.SetUI(
					gvgEventSelectionScheduleModel.GuildDataIdB,
					gvgEventSelectionScheduleModel.GuildDataNameB,
					gvgEventSelectionScheduleModel.TotalGuildPointB,
					gvgEventSelectionScheduleModel.RankingB,
					gvgEventSelectionScheduleModel.IsGuildAVictory() ? guildResultViewLoseImageSprite : guildResultViewWinImageSprite
				);

			} else {

				// Any id other than A's lands here, so if the id matches neither guild, guild B
				// still fills the own panel.
				ownGuildResultView.SetUI(
					gvgEventSelectionScheduleModel.GuildDataIdB,
					gvgEventSelectionScheduleModel.GuildDataNameB,
					gvgEventSelectionScheduleModel.TotalGuildPointB,
					gvgEventSelectionScheduleModel.RankingB,
					gvgEventSelectionScheduleModel.IsGuildAVictory() ? guildResultViewLoseImageSprite : guildResultViewWinImageSprite
				);
				Debug.Log (gvgEventSelectionScheduleModel.GuildDataNameA);
				enemyGuildResultView.SetUI(
					gvgEventSelectionScheduleModel.GuildDataIdA,
					gvgEventSelectionScheduleModel.GuildDataNameA,
					gvgEventSelectionScheduleModel.TotalGuildPointA,
					gvgEventSelectionScheduleModel.RankingA,
					gvgEventSelectionScheduleModel.IsGuildAVictory() ? guildResultViewWinImageSprite : guildResultViewLoseImageSprite
				);
			}
		}
	}
}
