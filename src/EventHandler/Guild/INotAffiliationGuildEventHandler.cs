using Alice.View.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド未所属のイベントハンドラ
    /// </summary>
    public interface INotAffiliationGuildEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「ギルド作る」ボタン押下
        /// </summary>
        void OnClickShowGuildCreatingPopupButton();

        /// <summary>
        /// 「作る」ボタン押下
        /// </summary>
        /// <param name="guildName">ギルド名</param>
        /// <param name="guildComment">コメント</param>
        /// <param name="popupView">ポップアップ</param>
        void OnClickGuildCreateButton(string guildName, string guildComment, GuildCreatingPopupParts popupView);

        /// <summary>
        /// 他のおすすめ表示ボタン押下
        /// </summary>
        void OnClickShowNextRecommendGuildButton();
    }
}
