/*
 * A button that holds a guild rank set beforehand through SetGuildRank and hands it to the
 * top-screen handler when clicked.
 */
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgRewardMstListButton : BaseButton<IGvgTopOutBattleEventHandler>
    {
        #region プロパティ

        /// <summary>
        /// Stays 0 until SetGuildRank is called; GvgTopView sets it from the top model's rank.
        /// </summary>
        private int guildRank;

        #endregion

        #region メソッド

        /// <summary>
        /// ギルドランクの設定。
        /// </summary>
        /// <param name="guildRank">ギルドランク。</param>
        public void SetGuildRank(int guildRank)
        {
            this.guildRank = guildRank;
        }

        public override void Execute(IGvgTopOutBattleEventHandler controller)
        {
            // Sends whatever rank was stored last.
            controller.OnGvgRewardMstListButtonClicked(guildRank);
        }

        #endregion
    }
}
