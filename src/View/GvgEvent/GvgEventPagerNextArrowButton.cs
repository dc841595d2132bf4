/*
 * A pager arrow button that, when executed, passes its Inspector-assigned ranking popup to the
 * handler's OnEventGvgPagerNextArrowClicked. This way the popup the arrow belongs to travels with
 * the click.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ページャー操作のボタン
    /// </summary>
    public class GvgEventPagerNextArrowButton : BaseButton<IGvgEventGuildRankingEventHandler>
    {
        /// <summary>
        /// 次のページを表示するためのランキングパーツ
        /// </summary>
        [SerializeField] private GvgEventRankingPopUpParts GvgEventRankingPopUpParts;

        public override void Execute(IGvgEventGuildRankingEventHandler controller)
        {
            controller.OnEventGvgPagerNextArrowClicked(GvgEventRankingPopUpParts);
        }
    }
}
