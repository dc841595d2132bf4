/*
 * Button that reports an arrow click to the present box handler, passing the inspector flag
 * telling left from right.
 */
using Alice.EventHandler.PresentBox;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.PresentBox
{
    public class PresentBoxArrowButton : BaseButton<IPresentBoxEventHandler>
    {
        [SerializeField]
        private bool isLeftArrow;

        public override void Execute(IPresentBoxEventHandler controller)
        {
            controller.OnPresentBoxArrowClick(isLeftArrow);
        }
    }
}
