/*
 * Shows the result of guild creation in a single Text. Start fills it with a fixed sample message,
 * which a later SetGuildCreatingResultValueText call replaces.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;


namespace Alice.View.Guild {
	public class GuildCreatingResultPopupParts : PopupView {

        [SerializeField]
        private Text guildCreatingResultValueText;


        void Start()
        {
            SetGuildCreatingResultValueText("建立了公會！" + "\n" + "公會名稱" + "「無意義字串」");
        }


        /// <summary>
        /// 公会创建的信息
        /// </summary>
        /// <param name="guildCreatingResultValueString">Guild Creating Result Value String.</param>
        public void SetGuildCreatingResultValueText(string guildCreatingResultValueString)
        {
			// A null string is logged and leaves the previous text in place; an empty string is
			// still written.
			if (guildCreatingResultValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}

            guildCreatingResultValueText.text = guildCreatingResultValueString;
        }


	}


}
