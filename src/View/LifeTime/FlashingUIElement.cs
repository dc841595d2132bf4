using UnityEngine;

namespace Alice.View.LifeTime
{
    /// <summary>
    /// 点滅するUI要素
    /// While enabled, the CanvasGroup's alpha goes from 1 to minAlpha and back every interval
    /// seconds; disabling puts it back to 1.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class FlashingUIElement : MonoBehaviour {

        [SerializeField] private float interval = 0.5f;
        [SerializeField] private float minAlpha = 0.2f;

        private CanvasGroup canvasGroup;
        private float time;

        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }

        private void Update()
        {
            if (canvasGroup == null || interval <= 0f)
            {
                return;
            }
            time += Time.deltaTime;
            float rate = Mathf.PingPong(time / interval, 1f);
            canvasGroup.alpha = Mathf.Lerp(1f, minAlpha, rate);
        }

        private void OnDisable()
        {
            time = 0f;
            if (canvasGroup != null)
            {
                canvasGroup.alpha = 1f;
            }
        }
    }
}
