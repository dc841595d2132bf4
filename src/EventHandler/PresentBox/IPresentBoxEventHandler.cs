using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.PresentBox
{
    /// <summary>
    /// プレゼントボックスのイベントハンドラ
    /// </summary>
    public interface IPresentBoxEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 矢印ボタンを押下した時に呼ばれる
        /// </summary>
        /// <param name="isLeftArrow">右矢印：false、左矢印: true</param>
        void OnPresentBoxArrowClick(bool isLeftArrow);

        /// <summary>
        /// プレゼント受け取りボタンを押下した時に呼ばれる
        /// 単体受取の場合はひとつのIDをリストにして渡す
        /// </summary>
        /// <param name="presentDataIdList">受け取りボタンを押下したプレゼントのプレゼントデータIDのリスト</param>
        /// <param name="allReceive">1つ受け取り:false、全て受け取るボタンから:true</param>
        void OnReceivePresentButtonClick(IEnumerable<int> presentDataIdList, bool allReceive);

        /// <summary>
        /// 全て受け取るボタンを押下した時に呼ばれる
        /// </summary>
        void OnReceiveAllPresentButtonClick();

        /// <summary>
        /// プレゼント履歴画面に移動するボタンを押下した時に呼ばれる
        /// </summary>
        void OnHistoryTransitionButtonClick();
        
        /// <summary>
        /// プレゼント受け取りポップアップのプレゼント項目を展開する
        /// </summary>
        void OnReceivePopupTransitionExpand();
    }
}
