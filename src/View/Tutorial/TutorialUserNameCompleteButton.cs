/*
 * Name confirm button that sends the input field's current text, unchanged, to the tutorial name
 * handler when the base button dispatches its click.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.Tutorial;
using Alice.View.Common;

namespace Alice.View.Tutorial
{
    /// <summary>
    /// 名前決定ボタンView
    /// </summary>
    public class TutorialUserNameCompleteButton : BaseButton<ITutorialNameEventHandler>
    {
        [SerializeField]
        private InputField inputField;

        public override void Execute(ITutorialNameEventHandler controller)
        {
            controller.OnCompleteUserNameInput(inputField.text);
        }
    }
}
