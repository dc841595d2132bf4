/*
 * The previous-page counterpart of the next arrow: when executed, it hands its Inspector-assigned
 * ranking popup to the handler's OnEventGvgPagerPrevArrowClicked.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ページャー操作のボタン
    /// </summary>
    public class GvgEventPagerPrevArrowButton : BaseButton<IGvgEventGuildRankingEventHandler>
    {
        /// <summary>
        /// ひとつ前のページを表示するためのランキングパーツ
        /// </summary>
        [SerializeField] private GvgEventRankingPopUpParts GvgEventRankingPopUpParts;

        public override void Execute(IGvgEventGuildRankingEventHandler controller)
        {
            controller.OnEventGvgPagerPrevArrowClicked(GvgEventRankingPopUpParts);
        }
    }
}
