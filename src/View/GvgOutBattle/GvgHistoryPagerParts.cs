/*
 * Writes a "page/total" counter, for example "2/5", and shows the previous and next buttons only
 * when a page exists in that direction.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgHistoryPagerParts : MonoBehaviour
    {
        [SerializeField] Text gvgHistoryPagerCountValueText;

        [SerializeField] GameObject prevButton;

        [SerializeField] GameObject nextButton;

        public void SetGvgHistoryPager(int pageNo, int totalPage)
        {
            gvgHistoryPagerCountValueText.text = pageNo + "/" + totalPage;
            // On page 1 of 3 only next shows, and on page 3 of 3 only previous shows; a total of 1
            // hides both buttons whatever the page number is.
            prevButton.SetActive(pageNo > 1 && totalPage != 1);
            nextButton.SetActive(pageNo < totalPage && totalPage != 1);
        }
    }
}
