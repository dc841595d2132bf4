/*
 * Sets the common notice and the series notice texts; a newline is appended after the series
 * notice.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaRateNoticeMessageView : MonoBehaviour
    {
        [SerializeField]
        Text commonNoticeText = null;

        [SerializeField]
        Text seriesNoticeText = null;

        public void SetUI(string commonNoticeStr, string seriesNoticeStr)
        {
            commonNoticeText.text = commonNoticeStr;
            seriesNoticeText.text = seriesNoticeStr + System.Environment.NewLine;
        }
    }
}
