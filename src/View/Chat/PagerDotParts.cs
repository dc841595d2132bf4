using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// ペイジャーの P を管理するクラス
    /// </summary>
    public class PagerDotParts : MonoBehaviour
    {
        /// <summary>
        /// P オブジェクトのリスト
        /// </summary>
        [SerializeField]
        private GameObject[] pagerDotSelectedImageList;
        /// <summary>
        /// 今の P オブジェクト
        /// </summary>
        [SerializeField]
        private GameObject currentPagerDotSelectedImage;

        /// <summary>
        /// 任意の P オブジェクト情報に変える
        /// </summary>
        /// <param name="pageId">ページ id </param>
        /// <param name="callback">コールバック</param>
        public void ChangePage(int pageId, Action callback = null)
        {
            // An index past the last dot is logged and ignored. The current dot stays shown and
            // the callback does not run. With 3 dots, index 3 is rejected.
            if (pageId > this.pagerDotSelectedImageList.Length -1)
            {
                Debug.LogError("no such page object");
                return;
            }

            // The old dot is hidden before the new one is shown, so a repeat of the current index
            // still ends visible.
            this.currentPagerDotSelectedImage.SetActive(false);

            this.currentPagerDotSelectedImage = this.pagerDotSelectedImageList[pageId];

            this.pagerDotSelectedImageList[pageId].SetActive(true);

            // The callback runs only after a successful switch.
            if (callback != null)
            {
                callback.Invoke();
            }
        }
    }
}
