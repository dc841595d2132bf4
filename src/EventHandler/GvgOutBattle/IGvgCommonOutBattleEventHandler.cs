using Alice.Data.GvgOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgOutBattle
{
    // ギルド対戦チャレンジ・対戦履歴どちらでも使う共通のイベントハンドラ
    public interface IGvgCommonOutBattleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 相手ギルド情報表示ボタンクリック
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        void OnGvgEnemyGuildButtonClicked(int guildDataId);

        /// <summary>
        /// 超庶民決戦情報ボタンクリック
        /// </summary>
        /// <param name="gvgUltimateArtInfo">超庶民決戦情報</param>
        void OnUltimateArtInfoButtonClicked(GvgUltimateArtInfo gvgUltimateArtInfo);
    }
}
