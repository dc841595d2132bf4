/*
 * Shows the scene-skip button only after a delay. Each time the object is enabled, the image is
 * made transparent and the button disabled. A one-second fade-in then starts six seconds later,
 * and the button becomes interactable as that fade begins. A press calls the handler's skip-scene
 * callback.
 */
using UnityEngine;
using Alice.EventHandler.Scenario;
using Alice.View.Common;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Scenario
{
    public class StorySkipSceneButtonView : BaseButton<IScenarioEventHandler>
    {

        // フェードイン時間
        private const float fadeInDelay = 6f;

        private void OnEnable()
        {
            // 透明
            gameObject.GetComponent<Image>().DOFade(0, 0);
            // 選択無効
            gameObject.GetComponent<Button>().interactable = false;
            // 6秒後フェードイン、有効
            gameObject.GetComponent<Image>().DOFade(1, 1).SetDelay(fadeInDelay).OnStart(() =>
            {
                gameObject.GetComponent<Button>().interactable = true;
            });
        }

        public override void Execute(IScenarioEventHandler controller)
        {
            controller.OnSkipSceneButtonClicked();
        }

    }
}
