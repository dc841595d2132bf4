/*
 * Draws the present box pager as "current/last" text and shows the left and right arrows based on
 * the page position. Refresh is the entry point; it picks an arrow state from the list size and
 * the current page, then writes the text, unless the list is empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.PresentBox
{
    /// <summary>
    /// プレゼントボックスの「◀1/2▶」ページャの表示を制御するクラス
    /// </summary>
    public class PresentBoxPagerView : MonoBehaviour
    {
        /// <summary>
        /// テキスト
        /// </summary>
        [SerializeField]
        private Text pagerText;

        // 矢印ボタンのゲームオブジェクト
        [SerializeField]
        private GameObject leftArrowButton;

        [SerializeField]
        private GameObject rightArrowButton;

        // ページャのテキスト
        private string pagerTextStr = "{0}/{1}";

        void SetPagerText(int current, int maxPerPage, int listSize)
        {
            // The last page is derived here, so the caller supplies only the current page, page
            // size and item count.
            pagerText.text = string.Format(pagerTextStr, current, GetLastPage(maxPerPage, listSize));
        }

        // 最終ページの取得
        public int GetLastPage(int maxPerPage, int listSize)
        {
            // Rounds up partial pages, e.g. 25 items at 10 per page gives 2.5 and then 3.
            return Mathf.CeilToInt((float)listSize / maxPerPage);
        }

        /// <summary>
        /// ページャのリフレッシュ
        /// </summary>
        /// <param name="current">現在ページ</param>
        /// <param name="maxPerPage">1ページに表示できる最大数</param>
        /// <param name="listSize">リスト数</param>
        public void Refresh(int current, int maxPerPage, int listSize)
        {
            // An empty list hides both arrows and shows "-/-" instead of page numbers.
            if (listSize == 0)
            {
                leftArrowButton.SetActive(false);
                rightArrowButton.SetActive(false);
                pagerText.text = string.Format(pagerTextStr, "-", "-");
                return;
            }
            else if (listSize <= maxPerPage)
            {
                leftArrowButton.SetActive(false);
                rightArrowButton.SetActive(false);
            }
            else if (current <= 1)
            {
                leftArrowButton.SetActive(false);
                rightArrowButton.SetActive(true);
            }
            else if (current >= GetLastPage(maxPerPage, listSize))
            {
                leftArrowButton.SetActive(true);
                rightArrowButton.SetActive(false);
            }
            else
            {
                leftArrowButton.SetActive(true);
                rightArrowButton.SetActive(true);
            }
            SetPagerText(current, maxPerPage, listSize);
        }
    }
}
