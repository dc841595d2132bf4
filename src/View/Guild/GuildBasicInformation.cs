/*
 * Fills a read-only guild summary from a GuildModel: name, description, the first colosseum
 * timetable as a time range, and the basic configuration button, shown only when HaveAuthority is
 * true. SetBasicConfigurationButton is also public and can be called on its own.
 */
using Alice.Model.Config;
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildBasicInformation : MonoBehaviour
    {
        [SerializeField]
        private Text guildNameValueText;

        [SerializeField]
        private Text gvgTimeTypeValueText;

        [SerializeField]
        private Text guildDescriptionValueText;

        [SerializeField]
        private GameObject basicConfigurationButton;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            SetGuildNameView(guildModel.GuildDataModel.GuildName);
            SetGuildCommentValueText(guildModel.GuildDataModel.GuildDescription);
            SetGvgTimeTypeValueText(guildModel.GetGvgFirstTimetable());
            SetBasicConfigurationButton(guildModel.HaveAuthority);
        }

        /// <summary>
        /// ギルド名前の値テキスト
        /// </summary>
        private void SetGuildNameView(string guildNameValueString)
        {
            guildNameValueText.text = guildNameValueString;
        }

        /// <summary>
        ///  GVG時間の値テキスト
        /// </summary>
        private void SetGvgTimeTypeValueText(Data.Gvg.GvgTimetable gvgFirstTimetable)
        {
            // One second is added to the end time before formatting, so an end of 20:29:59 shows
            // as 20:30; with a 20:00 start the text reads "20:00@20:30" in a culture with 24-hour
            // short times.
            gvgTimeTypeValueText.text
                = gvgFirstTimetable.battleStartTime.ToShortTimeString()
                + "@"
                + gvgFirstTimetable.battleEndTime.AddSeconds(1).ToShortTimeString();
        }

        /// <summary>
        /// ギルドコメントの値テキスト
        /// </summary>
        private void SetGuildCommentValueText(string guildCommentValueString)
        {
            guildDescriptionValueText.text = guildCommentValueString;
        }

        /// <summary>
        /// ギルド基本設定ボタン
        /// </summary>
        public void SetBasicConfigurationButton(bool isActive)
        {
            // The button reference may be left unassigned on this component; the check then skips
            // it instead of throwing.
            if (basicConfigurationButton == null)
            {
                return;
            }

            basicConfigurationButton.gameObject.SetActive(isActive);
        }
    }
}
