/*
 * Keeps a 1-based current page and a page count, and shows them as "page/max". SetFriendPager sets
 * both values, and the arrow handlers move the page by one within 1..max.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Friend
{
    public class FriendPagerParts : MonoBehaviour
    {
        [SerializeField]
        private Text friendPagerCountValueText = default;
        [SerializeField]
        private GameObject friendPagerPrevArrowButton = default;
        [SerializeField]
        private GameObject friendPagerNextArrowButton = default;

        private int pagerNum;
        private int pagerMaxNum;

        public void SetFriendPager(int setPagerNum, int setPagerMaxNum)
        {
            pagerNum = setPagerNum;
            pagerMaxNum = setPagerMaxNum;

            friendPagerCountValueText.text = pagerNum + "/" + pagerMaxNum;

        }

        public void OnSetFriendPagerPrevArrowButton()
        {
            // Stops at page 1: from "1/3", a press changes nothing.
            if (pagerNum > 1)
            {
                pagerNum--;
                friendPagerCountValueText.text = pagerNum + "/" + pagerMaxNum;
            }
        }

        public void OnSetFriendPagerNextArrowButton()
        {
            // Stops at the last page: from "2/3", one press gives "3/3" and a further press does
            // nothing.
            if (pagerMaxNum > pagerNum)
            {
                pagerNum++;
                friendPagerCountValueText.text = pagerNum + "/" + pagerMaxNum;
            }

        }

        public void TurnOffPager(bool isShown)
        {
            // True shows the pager object and false hides it.
            this.gameObject.SetActive(isShown);
        }
    }
}
