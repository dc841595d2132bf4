using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgOutBattle
{
    /// <summary>
    /// ギルド対戦チャレンジ画面
    /// </summary>
    public interface IGvgTopOutBattleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド対戦結果確認ボタン押下
        /// </summary>
        void OnGvgResultDetailButtonClicked(bool isActiveButton, int gvgDataId);
        
        /// <summary>
        /// ギルド対戦報酬一覧ボタン押下
        /// </summary>
        void OnGvgRewardMstListButtonClicked(int guildRank);
        
        /// <summary>
        /// 遊び方ボタン押下
        /// </summary>
        void OnHowToPlayButtonClicked();
    }
}
