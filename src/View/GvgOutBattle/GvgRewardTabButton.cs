/*
 * A tab button whose tab type is assigned in the inspector and reported to the reward handler when
 * the tab is clicked.
 */
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgRewardTabButton : BaseButton<IGvgRewardEventHandler>
    {
        #region プロパティ

        /// <summary>
        /// Each tab instance needs its own value set in the scene.
        /// </summary>
        [SerializeField]
        private GvgRewardTabType gvgRewardTabType;

        #endregion

        #region メソッド

        public override void Execute(IGvgRewardEventHandler controller)
        {
            controller.OnTabSelected(gvgRewardTabType);
        }

        #endregion
    }
}
