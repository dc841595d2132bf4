/*
 * Displays the guild name, guild comment and guild-battle time as three labels. Each setter treats
 * null as an error: it logs with this component as context and keeps the previous text, while an
 * empty string is accepted and clears the label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド基本設定
    /// </summary>
    /// <remarks>
    /// ギルド情報設定ポップアップで表示される基本情報です。
    /// 表示項目
    /// ・ギルド名
    /// ・ギルドコメント
    /// ・ギルド戦参加時間
    /// </remarks>
    public class GuildInfomationSettingParts : MonoBehaviour
    {
        /// <summary>ギルド名表示</summary>
        [SerializeField]
        Text guildNameValueText;

        /// <summary>ギルドコメント表示</summary>
        [SerializeField]
        Text guildCommentValueText;

        /// <summary>ギルド戦参加時間表示</summary>
        [SerializeField]
        Text gvgTimeValueText;

        /// <summary>ギルド名称のテキストをセットします。</summary>
        /// <param name="guildNameValueString">ギルド名称テキスト</param>
        public void SetGuildNameValueText(string guildNameValueString)
        {
            // 値が存在するか判定
            if (guildNameValueString == null)
            {
                // Passing this as the log context lets the console entry point to the component
                // that rejected the value.
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildNameValueText.text = guildNameValueString;
        }

        /// <summary>ギルドコメントのテキストをセットします。</summary>
        /// <param name="guildCommentValueString">ギルドコメントテキスト</param>
        public void SetGuildCommentValueText(string guildCommentValueString)
        {
            // 値が存在するか判定
            if (guildCommentValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Only null is rejected, so whitespace or an empty comment is shown as given.
            guildCommentValueText.text = guildCommentValueString;
        }

        /// <summary>ギルド戦参加時間のテキストをセットします。</summary>
        /// <param name="gvgTimeValueString">ギルド戦参加時間テキスト</param>
        public void SetGvgTimeValueText(string gvgTimeValueString)
        {
            // 値が存在するか判定
            if (gvgTimeValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Any non-null string is shown unchanged, with no formatting added.
            gvgTimeValueText.text = gvgTimeValueString;
        }
    }
}
