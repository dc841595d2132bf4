/*
 * A button that stores the ultimate art info given to it and hands it to the common out-of-battle
 * handler when clicked; the info may be null if none was set.
 */
using Alice.Data.GvgOutBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using Aries.Common;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgUltimateArtButton : BaseButton<IGvgCommonOutBattleEventHandler>
    {
        #region メンバー変数

        /// <summary>
        /// Set by the owning view through SetGvgUltimateArtInfo and sent as-is on click.
        /// </summary>
        private GvgUltimateArtInfo gvgUltimateArtInfo;

        #endregion

        #region メソッド

        public void SetGvgUltimateArtInfo(GvgUltimateArtInfo gvgUltimateArtInfo)
        {
            this.gvgUltimateArtInfo = gvgUltimateArtInfo;
        }

        public override void Execute(IGvgCommonOutBattleEventHandler controller)
        {
            controller.OnUltimateArtInfoButtonClicked(gvgUltimateArtInfo);
        }

        #endregion
    }
}
