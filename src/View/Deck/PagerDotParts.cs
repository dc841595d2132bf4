/*
 * Tracks which pager dot is highlighted: ChangePage hides the currently highlighted image, makes
 * the image at the given index current and shows it, then runs the optional callback.
 */
using System;
using Alice.Model.Skill;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Deck {
    public class PagerDotParts : MonoBehaviour {
        /// <summary>
        /// ページャードット選択中画像列
        /// </summary>
        [SerializeField]
        private GameObject[] pagerDotSelectedImageList;
        /// <summary>
        /// ページャードット選択中現在画像
        /// </summary>
        [SerializeField]
        private GameObject currentPagerDotSelectedImage;
        /// <summary>
        /// 現在ページャードット変更
        /// </summary>
        /// <param name="pageId">ページid</param>
        /// <param name="callback"></param>
        public void ChangePage(int pageId, Action callback = null) {
            // Only indexes above the last valid one are rejected. With three dots, index 3 logs
            // and returns, leaving the highlight unchanged and skipping the callback.
            if (pageId > pagerDotSelectedImageList.Length - 1) {
                Debug.LogError("no such page object");
                return;
            }
            // 現在画像非表示
            currentPagerDotSelectedImage.SetActive(false);
            // 現在画像更新
            currentPagerDotSelectedImage = pagerDotSelectedImageList[pageId];
            // 新しく指定したidの画像を表示
            pagerDotSelectedImageList[pageId].SetActive(true);
            callback?.Invoke();
        }
    }
}
