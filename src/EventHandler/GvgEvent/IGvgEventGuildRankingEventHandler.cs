using Alice.Model.Guild;
using Alice.View.GvgEvent;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgEvent
{
    /// <summary>
    /// ギルド対戦イベントギルドランキングイベントハンドラー
    /// </summary>
    public interface IGvgEventGuildRankingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// Gvgイベントランキングの表示切替ボタンのクリックイベント
        /// </summary>
        /// <param name="modeType">切り替え対象</param>
        /// <param name="gvgEventRankingPopUpParts">ポップアップ</param>
        void OnClickGvgEventGuildRankingSwitchViewButton(GuildGvgEventRankingModel.ModeType modeType, GvgEventRankingPopUpParts GvgEventRankingPopUpParts);

        /// <summary>
        /// ギルド対戦イベントギルドランキングの左送りボタン押下
        /// </summary>
        /// <param name="GvgEventRankingPopUpParts">ポップアップ</param>
        void OnEventGvgPagerPrevArrowClicked(GvgEventRankingPopUpParts GvgEventRankingPopUpParts);

        /// <summary>
        /// ギルド対戦イベントギルドランキングの右送りボタン押下
        /// </summary>
        /// <param name="GvgEventRankingPopUpParts">ポップアップ</param>
        void OnEventGvgPagerNextArrowClicked(GvgEventRankingPopUpParts GvgEventRankingPopUpParts);
    }
}
