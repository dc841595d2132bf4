/*
 * Fills a description entry's title, reward and period labels; the period label is optional, so
 * prefabs without it still accept Init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    public class DescriptionPartsView : MonoBehaviour
    {
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text rewardText;
        [SerializeField]
        private Text spanText;

        public void Init(string title, string reward, string span)
        {
            titleText.text = title;
            rewardText.text = reward;

            if(spanText != null)
            {
                spanText.text = span;
            }
        }
    }
}
