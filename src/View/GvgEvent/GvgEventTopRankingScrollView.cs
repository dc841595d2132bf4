/*
 * Displays the overall GvG ranking page with the same row-reuse scheme as the own-guild list: rows
 * already under the content transform are matched to records by sibling index. SetData copies the
 * page's records and the rank flag. SetScrollView fills and shows matching rows and hides the
 * rest. The position is reset to the top on enable and on request.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.GvgEvent;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド戦全体ランキングリストスクロールビュー
    /// </summary>
    public class GvgEventTopRankingScrollView : MonoBehaviour
    {
        #region inspector

        /// <summary>
        /// スクロールビューの表示要素
        /// </summary>
        [SerializeField] private Transform parent;

        /// <summary>
        /// 表示するリストのプレハブ
        /// </summary>
        [SerializeField] private GameObject listParts;

        #endregion

        #region private member
        /// <summary>
        /// ギルド戦全体ランキングデータリスト
        /// </summary>
        private List<GvgEventRankingDataListRecord> gvgEventRankingDataList;
        /// <summary>
        /// 本戦期間中の順位を表示するかどうか
        /// </summary>
        private bool isRankingInBattleTerm;
        #endregion

        #region mono behavior

        /// <summary>
        /// Enabling the view always starts the list at the top, with no vertical drift left over.
        /// </summary>
        private void OnEnable()
        {
            ResetPosition();
        }

        #endregion

        #region public method

        /// <summary>
        /// リストのデータを設定する
        /// </summary>
        public void SetData(GvgEventRankingDataListRecord[] gvgEventRankingData, bool isRankingInBattleTerm)
        {
            // ToList makes a new list from the array. Until this runs the list is null, so
            // SetScrollView cannot be used.
            gvgEventRankingDataList = gvgEventRankingData.ToList();
            this.isRankingInBattleTerm = isRankingInBattleTerm;
        }

        /// <summary>
        /// スクロールビューの表示に必要な数のプレハブを表示する
        /// </summary>
        public void SetScrollView()
        {
            foreach (Transform child in parent)
            {
                var siblingIndex = child.GetSiblingIndex();
                // A row is filled only when its sibling index is a valid record index. With 20
                // rows and a page of 12 records, rows 0 to 11 show and rows 12 to 19 hide. Each
                // shown row's GvgEventRankingList gets the stored rank flag.
                if (siblingIndex <= gvgEventRankingDataList.Count - 1)
                {
                    var component = child.GetComponent<GvgEventRankingList>();
                    component.SetView(gvgEventRankingDataList[siblingIndex], isRankingInBattleTerm);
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
            // Only the vertical parts are cleared: the velocity's y goes to 0 first, then the
            // content's y offset, while both x values stay as they were.
            var velocity = parent.GetComponentInParent<ScrollRect>().velocity;
            parent.GetComponentInParent<ScrollRect>().velocity = new Vector2(velocity.x, 0);
            parent.localPosition = new Vector3(parent.localPosition.x, 0);
        }

        #endregion
    }
}
