/*
 * Displays the GvG matchup table by reusing a fixed set of row objects already placed under the
 * content transform. SetData stores the finished flag and the records. SetScrollView then maps
 * each child's sibling index to the record at that index and hides surplus rows. OnEnable and
 * ResetPosition put the content back at the top.
 */
using System.Collections.Generic;
using Alice.Data.GvgEvent;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvgイベント対戦表リストスクロールビュー
    /// </summary>
    public class GvgEventMainBattleListScrollView : MonoBehaviour
    {
        #region inspector

        /// <summary>
        /// スクロールビューの表示要素
        /// </summary>
        [SerializeField] private Transform parent;

        #endregion

        #region private member

        /// <summary>
        /// Gvg本戦が終了しているかどうか
        /// </summary>
        private bool isMainBattleFinished;

        /// <summary>
        /// Gvgイベント対戦表リスト
        /// </summary>
        private List<GvgEventBattleListRecord> gvgEventBattleList =
            new List<GvgEventBattleListRecord>();

        #endregion

        #region mono behavior

        /// <summary>
        /// Each time the view is enabled, the content's vertical offset goes back to 0 and the
        /// horizontal offset is kept.
        /// </summary>
        private void OnEnable()
        {
            parent.localPosition = new Vector3(parent.localPosition.x, 0);
        }

        #endregion

        #region public method

        /// <summary>
        /// リストのデータを設定する
        /// </summary>
        public void SetData(bool isMainBattleFinished, List<GvgEventBattleListRecord> gvgEventBattleList)
        {
            // This only stores the values; nothing is redrawn until SetScrollView runs. The list
            // reference itself is kept, not copied.
            this.isMainBattleFinished = isMainBattleFinished;
            this.gvgEventBattleList = gvgEventBattleList;
        }

        /// <summary>
        /// スクロールビューの表示に必要な数のプレハブを表示する
        /// </summary>
        public void SetScrollView()
        {
            foreach (Transform child in parent)
            {
                var siblingIndex = child.GetSiblingIndex();
                // Row i shows record i. With 10 rows and 7 records, rows 0 to 6 are filled and
                // shown and rows 7 to 9 are hidden, and records beyond the row count are not
                // shown. With an empty list, Count - 1 is -1, so every row is hidden.
                if (siblingIndex <= gvgEventBattleList.Count - 1)
                {
                    var component = child.GetComponent<GvgEventBattleListParts>();
                    component.SetView(isMainBattleFinished, gvgEventBattleList[siblingIndex]);
                    child.gameObject.SetActive(true);
                    continue;
                }

                child.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// スクロール位置を初期化する
        /// </summary>
        public void ResetPosition()
        {
            // Vertical velocity is zeroed first so leftover inertia does not move the content
            // again after it is placed at the top. Horizontal velocity is kept.
            var velocity = parent.GetComponentInParent<ScrollRect>().velocity;
            parent.GetComponentInParent<ScrollRect>().velocity = new Vector2(velocity.x, 0);
            parent.localPosition = new Vector3(parent.localPosition.x, 0);
        }

        #endregion
    }
}
