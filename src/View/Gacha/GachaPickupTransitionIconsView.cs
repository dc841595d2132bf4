/*
 * Builds a row of transition icons inside a horizontal layout and tracks which one is highlighted.
 * Init instantiates the icons and highlights the first one. SetUI moves the highlight one step
 * left or right, wrapping around at the ends, and Reset destroys every icon. Init appends to the
 * existing list, so Reset is needed before building a new row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Gacha
{
    public class GachaPickupTransitionIconsView : MonoBehaviour
    {
        [SerializeField]
        private GachaPickupTransitionIconView gachaPickupTransitionIconViewPrefab;

        [SerializeField]
        private HorizontalLayoutGroup horizontalLayoutGroup;

        private List<GachaPickupTransitionIconView> gachaPickupTransitionIconViews;

        /// <summary>
        /// Index of the last icon, set by Init to Count - 1; SetUI wraps between 0 and this value.
        /// </summary>
        private int lastIndex;

        private int currentIndex;

        private int minimumSpacing = 0;

        private int maximumSpacing = 60;

        /// <summary>
        /// 全ての状態をセットする
        /// </summary>
        /// <param name="isOnState">セットする状態</param>
        private void SetAll(bool isOnState)
        {
            foreach (GachaPickupTransitionIconView gachaPickupTransitionIconView in gachaPickupTransitionIconViews)
            {
                gachaPickupTransitionIconView.SetState(isOnState);
            }
        }

        /// <summary>
        /// Horizontallayoutgroupのspacingを取得する
        /// </summary>
        /// <returns>spacing</returns>
        private int ComputeSpacing()
        {
            // Fewer icons get wider gaps: 2 icons use 60 and 7 use 5. Counts of 1, 0 or more than
            // 7 get 0.
            switch (gachaPickupTransitionIconViews.Count)
            {
                case 7:
                    return 5;
                case 6:
                    return 10;
                case 5:
                    return 20;
                case 4:
                    return 30;
                case 3:
                    return 40;
                case 2:
                    return 60;
                case 1:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 表示する個数を指定して、表示を初期化する
        /// </summary>
        /// <param name="pickupNum">表示する個数（指定する数-1でリストにマックス数が入る）</param>
        public void Init(int pickupNum)
        {
            if (ReferenceEquals(gachaPickupTransitionIconViews, null))
            {
                gachaPickupTransitionIconViews = new List<GachaPickupTransitionIconView>();
            }
            // The loop runs pickupNum + 1 times, so pickupNum is the highest index. For example,
            // Init(2) on an empty list makes three icons with spacing 40.
            for (int i = 0; i <= pickupNum; i++)
            {
                GachaPickupTransitionIconView gachaPickupTransitionIconView = Instantiate(gachaPickupTransitionIconViewPrefab);
                gachaPickupTransitionIconView.transform.SetParent(transform, false);
                gachaPickupTransitionIconView.gameObject.SetActive(true);
                gachaPickupTransitionIconViews.Add(gachaPickupTransitionIconView);
            }
            // The clamp keeps spacing within 0 to 60.
            horizontalLayoutGroup.spacing = Mathf.Clamp(ComputeSpacing(), minimumSpacing, maximumSpacing);
            SetAll(false);
            // With a negative pickupNum and an empty list, no icon is made and this index throws.
            gachaPickupTransitionIconViews[0].SetState(true);
            currentIndex = 0;
            lastIndex = gachaPickupTransitionIconViews.Count - 1;
        }

        /// <summary>
        /// 処理を受け取った方向から該当する場所を表示する
        /// </summary>
        /// <param name="isLeft">処理を受け取った方向</param>
        public void SetUI(bool isLeft)
        {
            SetAll(false);
            if (isLeft)
            {
                // With lastIndex 2, moving left from 0 wraps to 2 and moving right from 2 wraps to
                // 0.
                currentIndex--;
                if (currentIndex < 0)
                {
                    currentIndex = lastIndex;
                }
            }
            else
            {
                currentIndex++;
                if (currentIndex > lastIndex)
                {
                    currentIndex = 0;
                }
            }
            currentIndex = Mathf.Clamp(currentIndex, 0, lastIndex);
            gachaPickupTransitionIconViews[currentIndex].SetState(true);
        }

        /// <summary>
        /// 状態を初期化して、リストを空にする
        /// </summary>
        public void Reset()
        {
            if (gachaPickupTransitionIconViews.IsNullOrEmpty())
            {
                return;
            }
            // Walking from the end removes each icon and destroys its GameObject. currentIndex and
            // lastIndex keep their old values until the next Init.
            for (int i = gachaPickupTransitionIconViews.Count - 1; i >= 0; i--)
            {
                GachaPickupTransitionIconView target = gachaPickupTransitionIconViews[i];
                gachaPickupTransitionIconViews.Remove(target);
                Destroy(target.gameObject);
            }
            gachaPickupTransitionIconViews.Clear();
        }
    }
}
