/*
 * Shows the bell on the final battle result button only when the battle has ended, the calculation
 * is finished and a PlayerPrefs flag says the update is unread.
 */
using UnityEngine;
using Alice.Model.GvgEvent;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：大競技場の対戦結果ボタン表示。
	/// 対戦結果の更新が既読になるまではベルアイコンを表示する。
	/// </summary>
	public class GvgEventFinalBattleButtonView : MonoBehaviour
	{
		[SerializeField] private Image bellIconImage;
		private const string gvgEventBattleListUpdate = "GvgEventBattleListUpdate";

		public void SetUI( GvgEventTopModel gvgEventTopModel )
		{
			// 対戦一覧の更新が既読かどうか
			bool isRead;
			// A missing key is created as 0, which means unread. Any stored value other than 0
			// counts as read.
			if( !PlayerPrefs.HasKey( gvgEventBattleListUpdate ) ) {
				PlayerPrefs.SetInt( gvgEventBattleListUpdate, 0 );
				isRead = false;
			} else {
				if( PlayerPrefs.GetInt( gvgEventBattleListUpdate ) == 0 ) {
					isRead = false;
				} else {
					isRead = true;
				}
			}

			//大競技場最終戦前(終了)＆計算が終わった
			if( gvgEventTopModel.SelectionScheduleModel.IsEndBattle && gvgEventTopModel.IsCalculateFinished && !isRead ) {
				//未読
				bellIconImage.enabled = true;
			} else {
				//既読
				bellIconImage.enabled = false;
			}
		}
	}
}
