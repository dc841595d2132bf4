/*
 * Sets the not-entered message, optionally with the date from which the ranking can be checked.
 */
using UnityEngine;
using Aries.Common;
using System;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド参加されていない方へのメッセージView
	/// </summary>
	public class GvgEventGuildNotJoinView : MonoBehaviour
	{
		//未参加の場合、参加、確定期間中の指定テキストの表記
		[SerializeField] private UnityEngine.UI.Text noEntryJoinText;


		/// <summary>
		/// メッセージのセットアップ
		/// </summary>
		public void SetUI()
		{
			this.noEntryJoinText.text = "未參加\n大競技場。";
		}

		/// <summary>
		/// 最終日にメッセージのセットアップ
		/// </summary>
		public void SetUIForLastDay( System.DateTime rankingConfirmDate )
		{
			// Month and Day go in as plain integers with no zero padding.
			this.noEntryJoinText.text = string.Format( "未參加\n大競技場。\n\n※{0}月{1}日之前\n無法確認排行榜。",
				rankingConfirmDate.Month, rankingConfirmDate.Day );
		}
	}
}
