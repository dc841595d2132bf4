using Alice.Model.GvgEventReward;
using Alice.View.GvgEvent;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgEvent
{
    /// <summary>
    /// ギルド対戦イベントシーンのイベントハンドラ
    /// ギルド対戦イベントシーンにはボタン以外のパーツを持っていないので必要なし
    /// </summary>
    public interface IGvgEventEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド対戦イベント報酬一覧ボタン押下時
        /// </summary>
        void OnGvgEventRewardMstListButtonClicked();

        /// <summary>
        /// 遊び方ボタン押下時
        /// </summary>
        void OnHowToPlayButtonClicked();
        
        /// <summary>
        /// 対戦ルールボタン押下時
        /// </summary>
        void OnRuleButtonClicked();

        /// <summary>
        /// ギルド対戦ランキングボタン押下時
        /// </summary>
        void OnRankingButtonClicked();

        /// <summary>
        /// ギルド対戦履歴ボタン押下時
        /// </summary>
        void OnBattleListButtonClicked();
        
        /// <summary>
        /// ギルド対戦エントリー最終確認ボタン押下時
        /// </summary>
        void OnEntryConfirmButtonClicked();
        
        /// <summary>
        /// 超庶民的決戦の詳細ボタン押下時
        /// </summary>
        void OnUltimateBattleDetailButtonClicked();
        
        /// <summary>
        /// ギルド詳細ボタン押下時
        /// </summary>
        void OnGuildDetailButtonClicked(int guildDataId);
        
        /// <summary>
        /// 報酬受け取りボタン押下時
        /// </summary>
        void OnClickRewardPopupOkButton();
    }
}
