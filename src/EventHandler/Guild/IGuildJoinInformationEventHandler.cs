using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// 未加入のギルド検索セグメントのイベントハンドラ
    /// </summary>
    public interface IGuildJoinInformationEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 検索条件画面遷移用ボタン押下 
        /// </summary>
        /// <param name="pagePopUpName">画面名</param>
        void OnClickShowConditionPopupButton(string pagePopUpName);

        /// <summary>
        /// 再検索用ボタン押下
        /// </summary>
        /// <param name="playerId">プレイヤーID</param>
        void OnClickUserSearchByPlayerIdButton(int playerId);

        /// <summary>
        /// 検索ボタン押下
        /// </summary>
        /// <param name="gvgJoinType">報酬受け取り</param>
        /// <param name="actionType">推奨行動</param>
        /// <param name="popupView">ポップアップ</param>
        void OnClickUserSearchByConditionsButton(int gvgJoinType, int actionType, PopupView popupView);
    }
}
