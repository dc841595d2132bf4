/*
 * Join-guild popup whose button adds a guild controller extension to this popup's own GameObject
 * and asks it to switch to the scene for players without a guild.
 */
using Alice.Controller.Common;
using Alice.Config;
using Alice.Controller.Guild;
using Alice.ControllerExtension.Guild;
using Alice.Util;
using Alice.View.Common;
using Aries.Common;

namespace Alice.View.Header
{
    /// <summary>
    /// ヘッダー⇒参加ダイヤログのView
    /// </summary>
    public class HeaderJoinGuildPopup : PopupView
    {
        /// <summary>
        /// 参加ボタンをクリックした時の処理
        /// </summary>
        public void OnJoinGuildButtonClicked()
        {
            // Each click adds another instance of the component to this object.
            var guildControllerExtension = gameObject.AddComponent<GuildControllerExtension>();
            guildControllerExtension.TransitionToNotAffiliationScene();
        }
    }
}
