/*
 * Button that asks the handler to receive one present, wrapping the linked entry's id in a
 * one-item list.
 */
using Alice.EventHandler.PresentBox;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.PresentBox
{
    public class PresentBoxReceiveOneButton : BaseButton<IPresentBoxEventHandler>
    {
        [SerializeField]
        private PresentBoxView presentBoxView;

        public override void Execute(IPresentBoxEventHandler controller)
        {
            // The id is read at click time, so it follows whatever data the linked entry holds
            // then.
            controller.OnReceivePresentButtonClick(
                new System.Collections.Generic.List<int> { presentBoxView.PresentDataId },
                false);
        }
    }
}
