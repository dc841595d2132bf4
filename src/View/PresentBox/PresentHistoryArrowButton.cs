/*
 * Button that reports a history-page arrow click, passing the inspector flag telling left from
 * right.
 */
using Alice.EventHandler.PresentBox;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.PresentBox
{
    public class PresentHistoryArrowButton : BaseButton<IPresentHistoryEventHandler>
    {
        [SerializeField]
        private bool isLeftArrow;

        public override void Execute(IPresentHistoryEventHandler controller) {
            controller.OnPresentHistoryArrowClick(isLeftArrow);
        }
    }
}
