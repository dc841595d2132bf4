/*
 * A button that stores a guild rank type through SetGuildRankType and, when executed, reports it
 * to the reward handler as the confirmed rank selection.
 */
using Alice.Config.Guild;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgRewardRankOKButton : BaseButton<IGvgRewardEventHandler>
    {
        #region プロパティ

        /// <summary>
        /// Keeps the enum's default value until SetGuildRankType runs, and that default is what
        /// gets reported.
        /// </summary>
        private GuildRankType guildRankType;

        #endregion

        #region メソッド

        /// <summary>
        /// ギルドランクの設定。
        /// </summary>
        /// <param name="guildRankType">ギルドランク。</param>
        public void SetGuildRankType(GuildRankType guildRankType)
        {
            this.guildRankType = guildRankType;
        }

        public override void Execute(IGvgRewardEventHandler controller)
        {
            controller.OnRankSelectionOKButtonClicked(guildRankType);
        }

        #endregion
    }
}
