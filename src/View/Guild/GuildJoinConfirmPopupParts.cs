/*
 * Confirms joining a guild by showing the guild name and exactly one of two buttons: a direct join
 * button or a join request button, chosen by a flag. Start shows a fixed sample name in request
 * mode until a caller sets real values.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;


namespace Alice.View.Guild {
	public class GuildJoinConfirmPopupParts : PopupView {

        [SerializeField]
        private Text guildJoinConfirmValueText;

        [SerializeField]
        private GameObject guildJoinButton;

        [SerializeField]
        private GameObject guildJoinRequestButton;


        void Start()
        {
            SetGuildJoinConfirm("無意義字串", false);
        }

        /// <summary>
        /// 加入の確認.
        /// </summary>
        /// <param name="guildNameValueString">Guild name value string.</param>
        /// <param name="isJoin">If set to <c>true</c> is join.</param>
        public void SetGuildJoinConfirm(string guildNameValueString, bool isJoin)
        {
			// A null name is logged, and the popup keeps its previous text and button state.
			if (guildNameValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}

            // Either way the name is written. True shows only the join button, and false shows
            // only the request button.
            if (isJoin)
            {
                guildJoinConfirmValueText.text = guildNameValueString;

                guildJoinButton.SetActive(isJoin);
                guildJoinRequestButton.SetActive(!isJoin);
            }
            else
            {
                guildJoinConfirmValueText.text = guildNameValueString;

                guildJoinButton.SetActive(isJoin);
                guildJoinRequestButton.SetActive(!isJoin);

            }
        }
	}
}
