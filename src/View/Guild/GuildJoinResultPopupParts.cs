/*
 * Displays the guild name after a join request completes; Start puts a fixed sample string in the
 * Text until SetGuildJoinResult replaces it.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Guild {
	public class GuildJoinResultPopupParts : PopupView {

        [SerializeField]
        private Text guildJoinResultValueText;

        void Start()
        {
            SetGuildJoinResult("無意義字串");
        }

        /// <summary>
        /// 加入申請完了結果。
        /// </summary>
        /// <param name="guildNameValueString">Guild name value string.</param>
        public void SetGuildJoinResult(string guildNameValueString)
        {
			// Null is logged and ignored, leaving the current text; empty strings are written as
			// given.
			if (guildNameValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
            guildJoinResultValueText.text = guildNameValueString;
        }
	}
}
