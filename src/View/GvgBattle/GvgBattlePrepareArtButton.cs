/*
 * A button that sends the public artMstId to the battle UI handler's OnPrepareArt when executed.
 */
using Alice.Data.GvgBattle;
using Alice.EventHandler.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 強化選択画面の準備ボタンスクリプト
    /// </summary>
    public class GvgBattlePrepareArtButton : BaseButton<IGvgBattleUiEventHandler>
    {
        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            controller.OnPrepareArt(this.artMstId);
        }

        /// <summary>
        /// Set from outside; stays 0 if never assigned.
        /// </summary>
        public int artMstId;
    }
}
