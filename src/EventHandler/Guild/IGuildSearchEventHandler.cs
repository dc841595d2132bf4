using Alice.Config;
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド検索ページのイベントハンドラ
    /// </summary>
    public interface IGuildSearchEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「おすすめギルド」ボタン押下
        /// </summary>
        void OnClickShowRecommendListButton();
        
        /// <summary>
        /// 「申請中ギルド」ボタン押下
        /// </summary>
        void OnClickShowApplyingGuildButton();

        /// <summary>
        /// 「ギルド名称」ボタン押下
        /// </summary>
        /// <param name="guildName">ギルド名称</param>
        void OnClickSearchByGuildNameButton(string guildName);

        /// <summary>
        /// 検索条件ボタン押下
        /// </summary>
        /// <param name="pagePopUpName">画面名</param>
        void OnClickShowConditionPopupButton(string pagePopUpName);

        /// <summary>
        /// 「検索」ボタン押下
        /// </summary>
        /// <param name="gvgTimeTypeArray">曜日情報</param>
        /// <param name="subscriptionStyleType">応募条件</param>
        /// <param name="subscriptionGvgJoinType">報酬受け取り</param>
        /// <param name="actionType">推奨行動</param>
        /// <param name="popupView">ポップアップ</param>
        void OnClickSearchByConditionsButton(int gvgTimeType, int[] gvgTimeTypeArray, int subscriptionStyleType, int subscriptionGvgJoinType, int actionType, PopupView popupView);
    }
}
