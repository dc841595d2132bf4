/*
 * Fills one row of the guild history list: the event name, a date shown as year/month/day with the
 * time dropped, the detail text, and one role marker chosen by index. Invalid input is logged and
 * leaves the whole row unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド履歴リスト
    /// </summary>
    /// <remarks>
    /// 表示情報
    /// ・ギルド役職
    /// ・イベント名
    /// ・日時
    /// ・イベント詳細
    /// </remarks>
    public class GuildHistoryList : MonoBehaviour
    {
        /// <summary>イベント名</summary>
        [SerializeField]
        Text eventNameValueText;

        /// <summary>日時</summary>
        [SerializeField]
        Text eventDateTimeValueText;

        /// <summary>
        /// ギルド役職
        /// 0: ギルドメンバー
        /// 1: ギルドメンバー（副リーダー）
        /// 2: ギルドメンバー（リーダー）
        /// </summary>
        [SerializeField]
        GameObject[] guildTitleList;

        /// <summary>イベント詳細</summary>
        [SerializeField]
        Text eventDetailValueText;

        /// <summary>
        /// ギルド役職の履歴を表示します。
        /// </summary>
        /// <param name="guildTitleNum"></param>
        /// <param name="eventNameValueString"></param>
        /// <param name="eventDateTime"></param>
        /// <param name="eventDetailValueString"></param>
        public void SetGuildHistoryListView(int guildTitleNum, string eventNameValueString, DateTime eventDateTime, string eventDetailValueString)
        {
            // Rejects a negative role index and a null or empty event name before anything is
            // written.
            if(guildTitleNum < 0 || string.IsNullOrEmpty(eventNameValueString) || string.IsNullOrEmpty(eventNameValueString))
            {
                Debug.LogError("値が存在いない", this);
                return;
            }

            // イベント名
            eventNameValueText.text = eventNameValueString;

            // 日時
            eventDateTimeValueText.text = eventDateTimeValueText.text = eventDateTime.ToString("yyyy/MM/dd");

            // Only the marker whose index equals guildTitleNum stays active, so an index of 3 with
            // three markers hides them all.
            for (int i = 0; i < guildTitleList.Length; i++)
            {
                // 役職
                this.guildTitleList[i].SetActive(i == guildTitleNum);
            }

            // The detail text is written without a check of its own.
            eventDetailValueText.text = eventDetailValueString;
        }
    }
}
