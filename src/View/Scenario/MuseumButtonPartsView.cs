/*
 * Controls the museum title text and the group of back and next buttons. When the object is
 * enabled, the title fades in while the button group is made invisible. SetUI sets the title and
 * chooses which of the two buttons exist. SetFadeIn then fades the group in and lets it receive
 * clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.Controller;
using Alice.EventHandler.Scenario;

namespace Alice.View.Scenario
{
    // 表示物
    public class MuseumButtonPartsView : MonoBehaviour
    {
        // フェードイン時間
        private const float fadeInDelay = 6f;
        /// <summary>
        /// Durations in seconds passed to DOTween fades: 1 s for the title, 0.2 s for the button
        /// group.
        /// </summary>
        private const float fadeInDelayMuseumTitleText = 1f;
        private const float fadeInDelayMuseumButton = 0.2f;

        //展示物画面へ遷移ボタン
        [SerializeField]
        private CanvasGroup museumButtonCanvasGroup = null;
        [SerializeField]
        private GameObject museumBackScenarioButton = null;
        [SerializeField]
        private GameObject museumNextScenarioButton = null;
        [SerializeField]
        private Text museumQuestStageTitleText = null;


        private void OnEnable()
        {
            // Each enable starts a one-second fade of the title toward full opacity.
            museumQuestStageTitleText.DOFade(1, fadeInDelayMuseumTitleText);
            // A zero duration makes the group transparent at once. It stays hidden until SetFadeIn
            // is called.
            museumButtonCanvasGroup.DOFade(0, 0);
        }

        /// <summary>
        /// 各ボタンの表示切替
        /// </summary>
        /// <param name="isMuseumBackScenarioButton"></param>
        /// <param name="isMuseumNextScenarioButton"></param>
        public void SetUI(bool isMuseumBackScenarioButton, bool isMuseumNextScenarioButton, string questStageName)
        {
            museumQuestStageTitleText.text = questStageName;
            // The back and next buttons are toggled separately, so both, one or neither can be
            // shown.
            museumBackScenarioButton.SetActive(isMuseumBackScenarioButton);
            museumNextScenarioButton.SetActive(isMuseumNextScenarioButton);
        }

        /// <summary>
        /// フェードイン
        /// </summary>
        public void SetFadeIn()
        {
            museumButtonCanvasGroup.DOFade(1, fadeInDelayMuseumButton); ;
            // Raycasts are enabled immediately, at the start of the 0.2-second fade, so the
            // buttons take clicks while still fading in.
            museumButtonCanvasGroup.blocksRaycasts = true;
        }
    }

}
