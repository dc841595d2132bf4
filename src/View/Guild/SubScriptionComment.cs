/*
 * Shows a guild's recruiting comment from its GuildDataModel in one Text label.
 */
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class SubScriptionComment : MonoBehaviour
    {
        [SerializeField]
        private Text guildSubScriptionCommentValueText;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            // The comment is shown as stored, with no trimming and no placeholder fallback, so an
            // empty comment leaves the label empty.
            SetGuildSubScriptionCommentView(guildModel.GuildDataModel.SubscriptionComment);
        }

        /// <summary>
        /// ギルド応募コメント
        /// </summary>
        private void SetGuildSubScriptionCommentView(string guildSubScriptionCommentValueString)
        {
            // ギルド応募コメントの値テキスト
            guildSubScriptionCommentValueText.text = guildSubScriptionCommentValueString;
        }
    }
}
