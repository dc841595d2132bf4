/*
 * Builds the vertical list of gacha banners on the gacha top page. AddGachaBannerView creates each
 * banner hidden under a holding parent. SortByPriority then moves the banners into the scroll
 * content from highest to lowest priority, adding a period label under any non-permanent banner
 * and a separator between banners. Since SetParent puts each object last among its new siblings,
 * the content ends up as banner, optional label, separator, banner, and so on.
 */
using RenvaNix.Core.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Model.Gacha;
using RenvaNix.Util;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャトップバナースクロールビュー
    /// </summary>
    public class GachaTopBannerScrollView : MonoBehaviour
    {
        /// <summary>
        /// Every banner created is kept here, and SortByPriority works over this whole list.
        /// </summary>
        private List<GachaBannerView> gachaBannerViewList = new List<GachaBannerView>();

        /// <summary>
        /// Only filled; nothing here reads these lists back.
        /// </summary>
        private List<GachaBannerTimeView> gachaBannerTimeViewList = new List<GachaBannerTimeView>();

        private List<GameObject> gachaBannerSeparatorObjectList = new List<GameObject>();

        [SerializeField]
        private GachaBannerView gachaBannerViewPrefab;

        [SerializeField]
        private GachaBannerTimeView gachaBannerTimeViewPrefab;

        [SerializeField]
        private GameObject gachaBannerSeparatorLinePrefab;

        [SerializeField]
        private RectTransform gachaBannerScrollViewContentParent;

        [SerializeField]
        private RectTransform gachaBannerScrollViewBeforeSortParent;

        /// <summary>
        /// Banners stay inactive under the holding parent until SortByPriority moves them, so none
        /// appear before sorting.
        /// </summary>
        public GachaBannerView AddGachaBannerView(GachaSeriesModel gachaSeriesModel, GachaMstModel gachaMstModel)
        {

            GachaBannerView newObject = Instantiate<GachaBannerView>(gachaBannerViewPrefab);
            newObject.gameObject.SetActive(false);
            newObject.transform.SetParent(gachaBannerScrollViewBeforeSortParent, false);
            newObject.SetUI(gachaSeriesModel,gachaMstModel);
            gachaBannerViewList.Add(newObject);
            return newObject;
        }

        public void SortByPriority()
        {
            // Example: priorities 5, 10 and 1 are laid out as 10, 5, 1; equal priorities keep the
            // order they were added in.
            var sortedList = gachaBannerViewList.OrderByDescending(item => item.Priority);
            // Each call lays out every banner again and creates new labels and separators, so it
            // should run once, after all banners are added.
            foreach (GachaBannerView item in sortedList)
            {
                item.transform.SetParent(gachaBannerScrollViewContentParent, false);
                item.gameObject.SetActive(true);
                // Permanent series get no period label.
                if(!item.GachaSeriesModel.gachaSeriesMstModel.IsAlways())
                {
                    AddGachaBannerTimeView(item.GachaMstModel);
                }
                // Compares by reference with the last sorted banner, so there is no separator
                // after the final banner.
                if (!object.ReferenceEquals(sortedList.Last(), item))
                {
                    AddGachaBannerSeparatorLine();
                }
            }
        }

        /// <summary>
        /// The label is filled while inactive under the holding parent, then moved into the
        /// content, where it lands right after the banner just placed.
        /// </summary>
        private void AddGachaBannerTimeView(GachaMstModel gachaMstModel)
        {
            GachaBannerTimeView newObject = Instantiate<GachaBannerTimeView>(gachaBannerTimeViewPrefab);
            newObject.gameObject.SetActive(false);
            newObject.transform.SetParent(gachaBannerScrollViewBeforeSortParent, false);
            newObject.SetUI(gachaMstModel);
            gachaBannerTimeViewList.Add(newObject);
            newObject.transform.SetParent(gachaBannerScrollViewContentParent, false);
            newObject.gameObject.SetActive(true);
        }

        private void AddGachaBannerSeparatorLine()
        {
            var newObject = Instantiate<GameObject>(gachaBannerSeparatorLinePrefab);
            newObject.transform.SetParent(gachaBannerScrollViewContentParent, false);
            newObject.SetActive(true);
            gachaBannerSeparatorObjectList.Add(newObject);
        }
    }
}
