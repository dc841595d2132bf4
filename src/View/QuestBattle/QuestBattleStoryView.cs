using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    /// <summary>
    /// The quest battle's story views: the boss story's short drama played during a normal wave.
    /// </summary>
    public class QuestBattleStoryView : MonoBehaviour
    {
        public QuestBattleShortDramaView shortDrama;
    }

    /// <summary>
    /// Shows one boss story clip (its thumbnail on a background colour) for showSec seconds.
    /// </summary>
    public class QuestBattleShortDramaView : MonoBehaviour
    {
        [SerializeField] private Image thumbImage;
        [SerializeField] private Image backgroundImage;
        [SerializeField] private float showSec = 2f;

        public bool IsRunning { get; private set; }

        public void Run(Sprite sprite, Color bgColor)
        {
            thumbImage.sprite = sprite;
            backgroundImage.color = bgColor;
            IsRunning = true;
            gameObject.SetActive(true);
            StartCoroutine(Play());
        }

        private IEnumerator Play()
        {
            yield return new WaitForSeconds(showSec);
            IsRunning = false;
            gameObject.SetActive(false);
        }
    }
}
