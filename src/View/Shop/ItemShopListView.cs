/*
 * Builds the scrolling list of shop entries. Callers add one ItemShopPartView per product with
 * AddItemShopPartView, then call SortByPriority, which parents and activates the entries in
 * display order. Sorting splits entries into limited, new and plain groups, puts every buyable
 * entry before every non-buyable one, and orders each group by Priority. At the end of that frame
 * a coroutine resizes the grey-out overlays of the non-buyable entries and appends the trailing
 * view. Every created view, including that trailing one, is tracked in one list so DestroyAll can
 * remove them all.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Common;
using Alice.Model.Shop;
using Alice.Model.Card;
using Alice.Model.Item;
using RenvaNix.Util;

namespace Alice.View.Shop
{
    public class ItemShopListView : UnityEngine.MonoBehaviour
    {
        [SerializeField]
        private Text headerText;

        [SerializeField]
        private Text emptyListText;

        [SerializeField]
        private ItemShopPartView itemShopPartViewPrefab;

        [SerializeField]
        private ItemShopPartView itemShopPartLastViewPrefab;

        [SerializeField]
        private RectTransform itemShopScrollViewContentParent;

        /// <summary>
        /// Holds every view this list creates, product entries and the trailing view alike;
        /// DestroyAll empties it.
        /// </summary>
        private List<ItemShopPartView> itemShopPartViewList = new List<ItemShopPartView>();

        public void SetHeaderText(string text)
        {
            headerText.text = text;
        }

        /// <summary>
        /// Only shows the empty-list label; nothing here hides it again.
        /// </summary>
        public void SetEmptyListText()
        {
            emptyListText.gameObject.SetActive(true);
        }

        public ItemShopPartView AddItemShopPartView(ItemShopMstModel itemShopMstModel, IEnumerable<ItemShopDetailMstModel> bonusList, ItemShopCountDataModel itemShopCountDataModel, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList, int crystalCount)
        {
            ItemShopPartView itemShopPartView = GameObject.Instantiate(itemShopPartViewPrefab);
            // The entry stays inactive and unparented until SortByPriority places it, so entries
            // never appear in insertion order.
            itemShopPartView.gameObject.SetActive(false);
            itemShopPartView.SetUI(itemShopMstModel, bonusList, itemShopCountDataModel, cardMstModelList, itemMstModelList, crystalCount);
            itemShopPartViewList.Add(itemShopPartView);
            return itemShopPartView;
        }

        public void DestroyAll()
        {
            for (int index = itemShopPartViewList.Count - 1; index >= 0; index--)
            {
                var itemShopPartView = itemShopPartViewList[index];
                // Walking backwards keeps the remaining indices valid while entries are removed.
                itemShopPartViewList.Remove(itemShopPartView);
                GameObject.Destroy(itemShopPartView.gameObject);
            }
        }

        /// <summary>
        /// Runs from the coroutine after the sorted entries are parented, so the trailing view
        /// lands below them.
        /// </summary>
        void AddLast()
        {
            var last = GameObject.Instantiate(itemShopPartLastViewPrefab);
            last.transform.SetParent(itemShopScrollViewContentParent, false);
            itemShopPartViewList.Add(last);
        }

        public void SortByPriority()
        {
            /*
            それぞれの条件に合わせたリストを作り、
            x.StillBuyable(まだ買えるかどうか)がtrue以外にあるものは、その優先順位に従い一番後ろに格納し、
            それ以外のものはtrueでありえるものだけ格納する。
            以下特殊条件が重なれば同じことを繰り返し、全てのPartに反映します

            ①IsLimitedだけの条件
            ②IsNewだけの条件
            ③LimitかNewでもない、ただのPartだけの条件

            ①②③を終わらせて、Concatでそれぞれのリストをやり取りして同じ文をもう一回作る
            */

            var limited = itemShopPartViewList.Where(x => x.IsLimited);
            var LimitedIsBuyable = limited.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
            var LimitedIsNotBuyable = limited.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);

            // An entry that is both limited and new falls only into the limited group.
            var fakeNew = itemShopPartViewList.Where(x => (!x.IsLimited) && x.IsNew);
            var fakeNewIsBuyable = fakeNew.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
            var fakeNewIsNotBuyable = fakeNew.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);

            var normal = itemShopPartViewList.Where(x => (!x.IsNew && (!x.IsLimited)));
            var normalIsBuyable = normal.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
            var normalIsNotBuyable = normal.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);

            var lastIsBuyable = LimitedIsBuyable.Concat(fakeNewIsBuyable).Concat(normalIsBuyable);
            var lastIsNotBuyable = LimitedIsNotBuyable.Concat(fakeNewIsNotBuyable).Concat(normalIsNotBuyable);
            // Example: A limited buyable, B new not buyable, C plain buyable, D limited not
            // buyable gives the order A, C, D, B.
            var final = lastIsBuyable.Concat(lastIsNotBuyable);

            // The views start unparented, so parenting them in this sequence sets their sibling
            // order under the scroll content.
            foreach (var view in final)
            {
                view.transform.SetParent(itemShopScrollViewContentParent, false);
                view.gameObject.SetActive(true);
            }

            // The query is lazy, so it is enumerated again inside the coroutine at end of frame
            // and reflects the list's content at that point.
            StartCoroutine(SetDisableHeight(lastIsNotBuyable));
        }

        IEnumerator SetDisableHeight(IEnumerable<ItemShopPartView> disableAll)
        {
            // Waits so the newly activated views have been laid out before SetHeight copies their
            // size.
            yield return new UnityEngine.WaitForEndOfFrame();
            foreach (var view in disableAll)
            {
                view.SetHeight();
            }

            AddLast();
        }
    }
}
