/*
 * Displays the own-guild GvG ranking by reusing row objects already placed under the content
 * transform, each holding a GvgEventRankingList. SetData copies the records and keeps the rank
 * flag. SetScrollView fills row i from record i and hides surplus rows. The scroll position goes
 * back to the top on every enable and on request.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.GvgEvent;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド戦自ギルドランキングリストスクロールビュー
    /// </summary>
    public class GvgEventSelfRankingScrollView : MonoBehaviour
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
        /// ギルド戦自ギルドランキングデータリスト
        /// </summary>
        private List<GvgEventRankingDataListRecord> gvgEventRankingDataList;

        /// <summary>
        /// 本戦期間中の順位を表示するかどうか
        /// </summary>
        private bool isRankingInBattleTerm;
        #endregion

        #region mono behavior

        /// <summary>
        /// Resetting on enable means the list starts at the top whenever this view is switched on,
        /// for example when the ranking view activates it for the Self type.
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
            // The array is copied into a new list. The data list stays null until this runs, so
            // SetScrollView must come after it.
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
                // Row i shows record i with the stored rank flag. With 8 rows and 5 records, rows
                // 0 to 4 are filled and shown and rows 5 to 7 are hidden, and records beyond the
                // row count are not displayed.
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
            // Vertical velocity is zeroed before the content is moved to the top so remaining
            // inertia does not carry it off again. The ScrollRect is looked up on the content's
            // parents each time.
            var velocity = parent.GetComponentInParent<ScrollRect>().velocity;
            parent.GetComponentInParent<ScrollRect>().velocity = new Vector2(velocity.x, 0);
            parent.localPosition = new Vector3(parent.localPosition.x, 0);
        }

        #endregion
    }
}
