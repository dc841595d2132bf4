/*
 * Renders one row of the GvG schedule from a GvgScheduleRecord. SetData only stores the record,
 * the ultimate-art info, the next battle start time and the slot number. SetUI then reads those
 * fields to switch state icons, build the time range text, show the opponent and result stamps,
 * and choose which result-detail button is visible. SetData must run before SetUI, because SetUI
 * reads gvgScheduleRecord without a null check.
 */
using System;
using Alice.Data.GvgOutBattle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle

{
	public class GvgScheduleList : MonoBehaviour
	{	
		/// <summary>
		/// Gvgスケジュール表のタイム終了用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleEndIcon;
		
		/// <summary>
		/// Gvgスケジュール表の次の戦闘イベント用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleNextIcon;
		
		/// <summary>
		/// Gvgスケジュール表の通常時用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleNormalIcon;
		
		/// <summary>
		/// Gvgスケジュール表の時間見出し表示用のテキスト
		/// </summary>
		[SerializeField] private Text gvgScheduleTimeHeaderText;
		
		/// <summary>
		/// Gvgスケジュール表の開始・終了時間表示用のテキスト
		/// </summary>
		[SerializeField] private Text gvgScheduleTimeValueText;
		
		/// <summary>
		/// マッチング完了時用のパーツイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleParts;
		
		/// <summary>
		/// Gvgスケジュール前列選択時用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleIFrontPositionIcon;
		
		/// <summary>
		/// Gvgスケジュール後列選択時用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgScheduleIBackPositionIcon;
		
		/// <summary>
		/// 相手のギルド名表示用のテキスト
		/// </summary>
		[SerializeField] private Text gvgEnemyGuildNameValueText;
		
		/// <summary>
		/// 相手ギルド表示詳細アイコンボタン
		/// </summary>
		[SerializeField] private GvgEnemyGuildButton gvgEnemyGuildButton;
		
		/// <summary>
		/// 貢献度ポイントの戦果が自ギルド＞相手ギルドで勝利収めてるとき用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgResultStampWinImage;
		
		/// <summary>
		/// 貢献度ポイントの戦果が自ギルド＜相手ギルドで敗北喫されてるとき用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgResultStampLoseImage;
		
		/// <summary>
		/// 貢献度ポイントの戦果が自ギルド＝相手ギルドで引き分けてるとき用のイメージ
		/// </summary>
		[SerializeField] private GameObject gvgResultStampDrawImage;
		
		/// <summary>
		/// Gvg戦歴アイコンボタン
		/// </summary>
		[SerializeField] private GvgResultDetailButton gvgResultDetailButton;

		/// <summary>
		/// Gvg戦歴アイコンボタンのOFF用のボタン
		/// </summary>
		[SerializeField] private GameObject gvgResultDetailOffButton;
		
		/// <summary>
		/// 神武器確認アイコンボタン
		/// </summary>
		[SerializeField] private GvgUltimateArtButton gvgUltimateArtButton;
		
		/// <summary>
		/// Gvgのマッチング中の表示用のGameObject
		/// </summary>
		[SerializeField] private GameObject gvgScheduleMatchingText;
		
		/// <summary>
		/// GvgScheduleクラスデータ
		/// </summary>
		private GvgScheduleRecord gvgScheduleRecord;
		
		/// <summary>
		/// GvgUltimateArtInfoクラスデータ
		/// </summary>
		private GvgUltimateArtInfo gvgUltimateArtInfo;
		
		/// <summary>
		/// 次回Gvg参加時間
		/// </summary>
		private DateTime nextBattleTime;
		
		/// <summary>
		/// 何枠目かの値
		/// </summary>
		private int matchCount;

		/// <summary>
		/// Stores the inputs for a later SetUI call and draws nothing itself, so calling SetData
		/// again without SetUI leaves the row showing the previous record.
		/// </summary>
		public void SetData(GvgScheduleRecord gvgScheduleRecord, GvgUltimateArtInfo gvgUltimateArtInfo, DateTime nextBattleTime, int matchCount)
		{
			this.gvgScheduleRecord = gvgScheduleRecord;
			this.gvgUltimateArtInfo = gvgUltimateArtInfo;
			this.nextBattleTime = nextBattleTime;
			this.matchCount = matchCount;
		}
		
		/// <summary>
		/// Exactly one of the three state icons ends up active: the end icon when isEndBattle is
		/// set, the next icon when the battle is pending and its start equals nextBattleTime, and
		/// the normal icon otherwise.
		/// </summary>
		public void SetUI()
		{
			// Both detail buttons start hidden. The later branches decide which one becomes
			// visible, and the isEndBattle block has the final say.
			gvgResultDetailOffButton.SetActive(false);
			gvgResultDetailButton.gameObject.SetActive(false);
			
			gvgScheduleEndIcon.SetActive(gvgScheduleRecord.isEndBattle);
			// The DateTime comparison is exact, so a nextBattleTime that differs from
			// battleStartTime by even one tick shows the normal icon instead.
			gvgScheduleNextIcon.SetActive(!gvgScheduleRecord.isEndBattle && gvgScheduleRecord.battleStartTime == nextBattleTime);
			gvgScheduleNormalIcon.SetActive(!gvgScheduleRecord.isEndBattle && gvgScheduleRecord.battleStartTime != nextBattleTime);
	
			// One second is added to the end time before formatting, so an end stored as 20:59:59
			// prints as 21:00, giving text such as "20:00@21:00".
			gvgScheduleTimeValueText.text = $"{gvgScheduleRecord.battleStartTime.ToString("HH:mm")}@{gvgScheduleRecord.battleEndTime.AddSeconds(1).ToString("HH:mm")}";
		
			// A partySequence of 1 selects the front-row icon and 2 selects the back-row icon; any
			// other value hides both.
			gvgScheduleIFrontPositionIcon.SetActive(gvgScheduleRecord.partySequence == 1);
			gvgScheduleIBackPositionIcon.SetActive(gvgScheduleRecord.partySequence == 2);
			
			gvgScheduleParts.SetActive(gvgScheduleRecord.isMatchingFinished);
			gvgScheduleMatchingText.SetActive(!gvgScheduleRecord.isMatchingFinished);

			// A guildDataIdB of zero or below means no opponent is assigned, so the name field
			// shows a fixed message and the off button is shown. The isEndBattle block below can
			// still override the buttons.
			if (gvgScheduleRecord.guildDataIdB <= 0)
			{
				gvgEnemyGuildNameValueText.text = "再次配對中・・";
				gvgResultDetailButton.gameObject.SetActive(false);
				gvgResultDetailOffButton.SetActive(true);
			}
			else
			{
				gvgEnemyGuildNameValueText.text = gvgScheduleRecord.guildDataNameB;
			}
			
			// The id is forwarded unchanged, including zero or negative values.
			gvgEnemyGuildButton.SetGuildDataId(gvgScheduleRecord.guildDataIdB);

			// Stamps appear only for finished battles, and the three comparisons exclude each
			// other, so exactly one stamp shows. For example, points of 120 against 80 show the
			// win stamp, and 80 against 80 show the draw stamp.
			gvgResultStampWinImage.SetActive(gvgScheduleRecord.isEndBattle && gvgScheduleRecord.totalGuildPointA > gvgScheduleRecord.totalGuildPointB);
			gvgResultStampLoseImage.SetActive(gvgScheduleRecord.isEndBattle && gvgScheduleRecord.totalGuildPointA < gvgScheduleRecord.totalGuildPointB);
			gvgResultStampDrawImage.SetActive(gvgScheduleRecord.isEndBattle && gvgScheduleRecord.totalGuildPointA == gvgScheduleRecord.totalGuildPointB);
			
			// A finished battle gets the live detail button bound to its gvgDataId. A pending one
			// gets the off button, and the detail button is reset with false and id 0.
			if (gvgScheduleRecord.isEndBattle)
			{
				gvgResultDetailOffButton.SetActive(false);
				gvgResultDetailButton.gameObject.SetActive(true);
				gvgResultDetailButton.SetData(true, gvgScheduleRecord.gvgDataId);
			}
			else
			{
				gvgResultDetailOffButton.SetActive(true);
				gvgResultDetailButton.gameObject.SetActive(false);
				gvgResultDetailButton.SetData(false, 0);
			}

			// A null info skips this call, so the ultimate-art button keeps whatever info it was
			// given before.
			if(gvgUltimateArtInfo != null)
			{
				gvgUltimateArtButton.SetGvgUltimateArtInfo(gvgUltimateArtInfo);
			}
		}
	}
}
