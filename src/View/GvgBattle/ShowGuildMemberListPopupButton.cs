using Alice.View.Common;
using Alice.EventHandler.GvgBattle;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// ギルドメンバー一覧ポップアップを開くボタン
    /// </summary>
    public class ShowGuildMemberListPopupButton : BaseButton<IGvgBattleUiEventHandler>
    {
        /// <summary>
        /// 表示するギルドのID (set by the UI manager for the own and the enemy guild)
        /// </summary>
        public int ViewGuildId { get; set; }

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            controller.OnShowGuildMemberList(ViewGuildId);
        }
    }
}
