/*
 * Fills one row of the battle result list from a battle list model and lets the player open either
 * guild's top screen. SetUI stores both guild ids and marks the player's guild with the self arrow
 * and the frame. It shows win and lose images from the two point totals and writes names, points
 * and master names. The two click handlers reuse the stored ids, so SetUI must run before them.
 */
using UnityEngine;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// 対戦結果一覧View。
	/// </summary>
	public class GvgEventBattleResultListView : MonoBehaviour
	{
		// 自ギルド選択枠
		[SerializeField] UnityEngine.UI.Image gvgEventListFrame002Image;
		// Aギルド結果欄
		[SerializeField] UnityEngine.UI.Image aGvgEventResultTextWinImage;
		[SerializeField] UnityEngine.UI.Image aGvgEventResultTextLoseImage;
		[SerializeField] UnityEngine.UI.Text aGuildNameValueText;
		[SerializeField] UnityEngine.UI.Text aTotalGuildPointValueText;
		[SerializeField] UnityEngine.UI.Text aGuildMasterNameValueText;
		// Bギルド結果欄
		[SerializeField] UnityEngine.UI.Image bGvgEventResultTextWinImage;
		[SerializeField] UnityEngine.UI.Image bGvgEventResultTextLoseImage;
		[SerializeField] UnityEngine.UI.Text bGuildNameValueText;
		[SerializeField] UnityEngine.UI.Text bTotalGuildPointValueText;
		[SerializeField] UnityEngine.UI.Text bGuildMasterNameValueText;
		// 矢印欄
		[SerializeField] UnityEngine.UI.Image aGvgEventArrowImage;
		[SerializeField] UnityEngine.UI.Image aGvgEventSelfArrowImage;
		[SerializeField] UnityEngine.UI.Image bGvgEventArrowImage;
		[SerializeField] UnityEngine.UI.Image bGvgEventSelfArrowImage;

		// AギルドのギルドデータID
		private int guildDataIdA = 0;
		// BギルドのギルドデータID
		private int guildDataIdB = 0;

		/// <summary>
		/// UIセットアップ
		/// </summary>
		/// <param name="gvgEventBattleListModel">Gvg event battle list model.</param>
		/// <param name="guildDataId">Guild data identifier.</param>
		public void SetUI( Model.GvgEvent.GvgEventBattleListModel gvgEventBattleListModel, int guildDataId )
		{
			// These ids are kept for the click handlers; both stay 0 until SetUI runs.
			this.guildDataIdA = gvgEventBattleListModel.GuildDataIdA;
			this.guildDataIdB = gvgEventBattleListModel.GuildDataIdB;

			// 自ギルドのみ選択枠
			if( this.guildDataIdA == guildDataId ) {
				// When the player's guild is A, its normal arrow is swapped for the self arrow and
				// the frame is shown. A is checked first, and if neither id matches, these images
				// keep their current state.
				aGvgEventArrowImage.enabled = false;
				aGvgEventSelfArrowImage.enabled = true;
				gvgEventListFrame002Image.enabled = true;
			} else if( this.guildDataIdB == guildDataId ) {
				bGvgEventArrowImage.enabled = false;
				bGvgEventSelfArrowImage.enabled = true;
				gvgEventListFrame002Image.enabled = true;
			}

			// 勝敗表示
			long endAGunildPoint = gvgEventBattleListModel.TotalGuildPointA;
			long endBGunildPoint = gvgEventBattleListModel.TotalGuildPointB;
			// Aギルド勝ち
			if( endAGunildPoint > endBGunildPoint ) {
				// The higher total wins, e.g. A at 1200 against B at 900 shows A's win image and
				// B's lose image.
				aGvgEventResultTextWinImage.enabled = true;
				aGvgEventResultTextLoseImage.enabled = false;
				bGvgEventResultTextWinImage.enabled = false;
				bGvgEventResultTextLoseImage.enabled = true;
				// Bギルド勝ち
			} else if( endAGunildPoint < endBGunildPoint ) {
				aGvgEventResultTextWinImage.enabled = false;
				aGvgEventResultTextLoseImage.enabled = true;
				bGvgEventResultTextWinImage.enabled = true;
				bGvgEventResultTextLoseImage.enabled = false;
				// 同点
			} else {
				// Equal totals hide all four result images, so a draw shows neither win nor lose.
				aGvgEventResultTextWinImage.enabled = false;
				aGvgEventResultTextLoseImage.enabled = false;
				bGvgEventResultTextWinImage.enabled = false;
				bGvgEventResultTextLoseImage.enabled = false;
			}

			// ギルド名
			aGuildNameValueText.text = gvgEventBattleListModel.GuildNameA;
			// ギルドポイント
			aTotalGuildPointValueText.text = gvgEventBattleListModel.TotalGuildPointA.ToString( "#,0" );
			// ギルドマスター名
			aGuildMasterNameValueText.text = gvgEventBattleListModel.GuildMasterNameA;

			// ギルド名
			bGuildNameValueText.text = gvgEventBattleListModel.GuildNameB;
			// ギルドポイント
			bTotalGuildPointValueText.text = gvgEventBattleListModel.TotalGuildPointB.ToString( "#,0" );
			// ギルドマスター名
			bGuildMasterNameValueText.text = gvgEventBattleListModel.GuildMasterNameB;
		}

		/// <summary>
		/// Aギルドの結果がタップされた時に実行。
		/// ギルド情報画面に行く
		/// </summary>
		public void OnClickAGuildInformationButton()
		{
			// Opens guild A's top screen using the id kept by SetUI.
			TransitionToGuildTopScene( guildDataIdA );
		}

		/// <summary>
		/// Bギルドの結果がタップされた時に実行。
		/// ギルド情報画面に行く
		/// </summary>
		public void OnClickBGuildInformationButton()
		{
			TransitionToGuildTopScene( guildDataIdB );
		}

		/// <summary>
		/// ギルドTOP画面へ遷移
		/// </summary>
		/// <param name="guildDataId">Guild data identifier.</param>
		private void TransitionToGuildTopScene( int guildDataId )
		{

			// The guild top screen receives the chosen id through its initial data. The scene name
			// is the enum member's name string, GuildTop.
			var initialData = new Controller.Guild.GuildTopController.InitialData( guildDataId );

			// The scene change goes through the shared BaseController instance, with
			// GuildTopController as the target type.
			Controller.Common.BaseController.Instance.OnTransitionSceneStart<Controller.Guild.GuildTopController>(
				Config.AppDefine.SceneType.GuildTop.ToString(), initialData, null, 0.3F
			);
		}
	}
}
