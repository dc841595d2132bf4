using UnityEngine.EventSystems;
namespace Alice.EventHandler.GvgOutBattle
{
    /// <summary>
    /// ギルド対戦結果(Uiと通常) -Uiは閉会式用-のイベントハンドラ
    /// </summary>
    public interface IGvgResultOutBattleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド対戦ランキングボタン押下
        /// </summary>
        void OnGvgRankingListButtonClicked();
    
        /// <summary>
        /// 対戦履歴ボタン押下
        /// </summary>
        void OnBattleHistoryButtonClicked(int gvgDataId);

        /// <summary>
        /// 報酬ボタンを押下した時
        /// </summary>
        void OnGvgRewardButtonClicked();
    }
}
