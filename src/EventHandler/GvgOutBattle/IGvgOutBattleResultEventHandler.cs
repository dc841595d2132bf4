using System;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgOutBattle
{
    /// <summary>
    /// ギルド対戦結果
    /// </summary>
    public interface IGvgOutBattleResultEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ページを更新する
        /// </summary>
        void OnUpdatePage(GvgBattleLogPopupView gvgBattleLogPopup, int type, int pageNo, Action<int> pageAct = null);
        
        /// <summary>
        /// ページを指定して対戦ログを抜く
        /// </summary>
        void OnExtractPage(PopupView popupView, GvgBattleLogPopupView gvgBattleLogPopup, int type);
        
        /// <summary>
        /// ページを送る
        /// </summary>
        void OnPager(PopupView popupView, GvgOutBattlePagerButton.Pager pager);
    }
}
