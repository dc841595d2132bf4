using UnityEngine;
using Alice.Model.GvgEvent;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：大競技場帯表示View。
	/// </summary>
	public class GvgEventBattleInformationView : MonoBehaviour
	{
		[SerializeField] private Text informationText;
		[SerializeField] private GameObject gvgEventCongratulationsParts;

		// 大競技場正賽：未参加
		private const string finalBattleOverStr = "大競技場正賽已結束"; //未使用
		// 未所属の場合、前日譚、本日譚の確認テキストの表記
		private const string noGuildAffiliationStr = "由於未隸屬於公會，\n無法參加大競技場";

		// 大競技場参加日時（会議室）：未参加
		private const string notEntryStr = "未參加\n大競技場";
		// 大競技場参加日時（会議室）：行き残れない
		private const string noChanceStr = "由於未能在預賽得到前段名次，\n很遺憾您無法出場正賽";
		// 大競技場参加日時（会議室）：行き残った
		private const string ultimateBattleFinishedStr = "大競技場正賽已結束";
		// 大競技場正賽前：確定者更新の場合
		private const string canParticipateFinalBattleStr = "恭喜。\n已確定您能夠出場正賽";

		/// <summary>
		/// 大競技場参加日時（会議室）の時
		/// </summary>
		public void SetUIForNotEntry()
		{
			// The congratulations parts and the text take turns, so each state sets both.
			gvgEventCongratulationsParts.SetActive( false );
			informationText.gameObject.SetActive( true );
			informationText.text = notEntryStr;
		}

		/// <summary>
		/// 大競技場参加日時（会議室）＆行き残れない場合と、
		/// 大競技場決勝戦（会議室・他ギルドの決勝戦の時）
		/// </summary>
		public void SetUIForNoChance()
		{
			gvgEventCongratulationsParts.SetActive( false );
			informationText.gameObject.SetActive( true );
			informationText.text = noChanceStr;
		}

		/// <summary>
		/// 大競技場決勝戦（会議室）&決勝戦開始前の場合
		/// </summary>
		public void SetUIForUltimateBattle()
		{
			// Only the congratulations parts are shown; the information text is hidden.
			gvgEventCongratulationsParts.SetActive( true );
			informationText.gameObject.SetActive( false );
		}

		/// <summary>
		/// 大競技場終賽直後（対戦マップ）の場合
		/// </summary>
		public void SetUIForUltimateBattleFinished()
		{
			gvgEventCongratulationsParts.SetActive( false );
			informationText.gameObject.SetActive( true );
			informationText.text = ultimateBattleFinishedStr;
		}

		/// <summary>
		/// デフォルトのUIセットアップ
		/// </summary>
		/// <param name="gvgEventTopModel">Gvg event top model.</param>
		public void SetUI( GvgEventTopModel gvgEventTopModel )
		{
		}
	}
}
