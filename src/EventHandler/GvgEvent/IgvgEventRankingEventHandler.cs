/*
 * Declares the period change callback for the guild battle event ranking, which can be reached
 * through Unity's event system.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgEvent
{
    public interface IgvgEventRankingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド対戦イベントギルドランキングの期間切り替え
        /// </summary>
        void OnClickGvgEventRankingTimeShiftOkButton(int gvgTimeType);
    }
}
