/*
 * Close button for the art popup: when BaseButton calls Execute with the guild battle UI handler,
 * it forwards to OnArtPopupClose.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.GvgBattle;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// アートポップアップ画面の閉じるボタン処理
    /// </summary>
    public class GvgArtPopupClose : BaseButton<IGvgBattleUiEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            controller.OnArtPopupClose();
        }
    }
}
