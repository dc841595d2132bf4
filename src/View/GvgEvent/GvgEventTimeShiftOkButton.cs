/*
 * The confirm button of the time-slot switch. SetData stores a time-slot number, and Execute
 * passes it to the ranking handler's OnClickGvgEventRankingTimeShiftOkButton.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// 時間帯切り替えの決定ボタン
    /// </summary>
    public class GvgEventTimeShiftOkButton : BaseButton<IgvgEventRankingEventHandler>
    {
        #region private member
        /// <summary>
        /// Defaults to 0 until SetData runs, so a button that was never set reports slot 0.
        /// </summary>
        int gvgTimeType;
        #endregion

        public override void Execute(IgvgEventRankingEventHandler controller)
        {
            controller.OnClickGvgEventRankingTimeShiftOkButton(gvgTimeType);
        }
        public void SetData(int gvgTimeType)
        {
            this.gvgTimeType = gvgTimeType;
        }
    }
}
