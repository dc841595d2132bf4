using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドランキングのイベントハンドラ
    /// </summary>
    public interface IGuildRankingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルドランキングの表示切替
        /// </summary>
        void OnClickGuildRankingSwitchVIewButton(GuildRankingModel.ModeType modeType);
        
        /// <summary>
        /// ギルドランキングのランク表示切替ポップアップ表示ボタン押下
        /// </summary>
        void OnClickShowGuildRankSortingPopupButton();

        /// <summary>
        /// ギルドランキングの期間表示切替ポップアップ表示ボタン押下
        /// </summary>
        void OnClickShowGuildPeriodSortingPopupButton();

        /// <summary>
        /// ギルドランキングのランク表示切替OKボタン押下
        /// </summary>
        /// <param name="rankType">ギルドランクタイプ</param>
        /// <param name="popupView">ポップアップビュー</param>
        void OnClickRankingSortingByRankButton(int rankType, PopupView popupView);
        
        /// <summary>
        /// ギルドランキングの期間表示切替OKボタン押下
        /// </summary>
        /// <param name="periodType">期間タイプ</param>
        /// <param name="popupView">ポップアップビュー</param>
        void OnClickRankingSortingByPeriodButton(GuildRankingModel.PeriodType periodType, PopupView popupView);
    }
}
