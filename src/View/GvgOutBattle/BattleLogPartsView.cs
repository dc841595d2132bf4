/*
 * Fills one battle log row from a history record. Init passes the user name, the action time as
 * text and the readable text to three setters. Each setter logs an error and leaves its text
 * unchanged when its value is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Data.GvgOutBattle;

namespace Alice.View.GvgOutBattle
{
	/// <summary>
	/// Batter log parts view.
	/// </summary>
	public class BattleLogPartsView : MonoBehaviour {

		/// <summary>
		/// ギルドメンバの名前を表示するテキスト.
		/// </summary>
		[SerializeField]
		private Text guildMemberNameValueText;

		/// <summary>
		/// 行動した時間.
		/// </summary>
		[SerializeField]
		private Text battleActionTimeValueText;

		/// <summary>
		/// 行動内容.
		/// </summary>
		[SerializeField]
		private Text battleActionDetailValueText;


        /// <summary>
        /// 初期化.
        /// </summary>
        public void Init(GvgBattleHistoryRecord gvgBattleHistory)
		{
            SetGuildMemberNameValueText(gvgBattleHistory.userName);
            // The time text is whatever actTime.ToString() produces; no format is applied here.
            SetBattleActionTimeText(gvgBattleHistory.actTime.ToString());
            SetBattleActionDetailText(gvgBattleHistory.readableText);
		}

		/// <summary>
		/// ギルドメンバ名表示.
		/// </summary>
		public void SetGuildMemberNameValueText(string guildMemberNameValueString)
        {
        // データが渡ってきているかどうか.
			if (guildMemberNameValueString == null) {
                // A null name keeps the row's previous text; an empty string is accepted and
                // shown.
                Debug.LogError("値が存在しない", this);
				return;
			}

			// テキストに値を入れる.
			guildMemberNameValueText.text = guildMemberNameValueString;
		}

		/// <summary>
		/// バトル行動時間表示.
		/// </summary>
		public void SetBattleActionTimeText(string setTimeValueString)
        {
			// データが渡ってきているかどうか
			if (string.IsNullOrEmpty(setTimeValueString)) {
                // Unlike the other two setters, this one also rejects an empty string.
                Debug.LogError("値が存在しない", this);
			} else {
				// テキストに値を入れる.
				battleActionTimeValueText.text = setTimeValueString;
			}
		}

		/// <summary>
		/// バトル行動内容表示.
		/// </summary>
		public void SetBattleActionDetailText(string setDetailValueString)
		{
			// データが渡ってきているかどうか
			if (setDetailValueString == null) {
                // Only null is rejected here; an empty detail clears the text.
                Debug.LogError("値が存在しない", this);
            } else {
				// テキストに値を入れる.
				battleActionDetailValueText.text = setDetailValueString;
			}
		}

    }
}
