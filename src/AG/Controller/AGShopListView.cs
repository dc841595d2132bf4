/*
 * Builds a scrollable shop list from AGShopItemView entries. AddAGShopItemView creates each entry
 * inactive and unparented, and SortByPriority must follow to place and show them in order. A
 * coroutine then waits one frame, sizes the greyouts of non-buyable entries and appends the tail
 * view. The view list holds every created entry, including the tail, and DestroyAll empties it.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Shop;
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Item;
using System.Linq;
using System.Collections;

namespace AG.Controller
{
    public class AGShopListView : MonoBehaviour
    {
		[SerializeField] private Text headerText;
		[SerializeField] private Text emptyListText;
		[SerializeField] private AGShopItemView AGShopItemViewPrefab;
		[SerializeField] private AGShopItemView itemShopPartLastViewPrefab;
		[SerializeField] private RectTransform itemShopScrollViewContentParent;
		
        private List<AGShopItemView> AGShopItemViewList = new List<AGShopItemView>();

        public void SetHeaderText(string text)
        {
            headerText.text = text;
        }

		public void SetEmptyListText()
		{
			emptyListText.gameObject.SetActive(true);
		}
		
		public AGShopItemView AddAGShopItemView(ItemShopMstModel itemShopMstModel,
										IEnumerable<ItemShopDetailMstModel> bonusList,
		                                ItemShopCountDataModel itemShopCountDataModel,
		                                IEnumerable<CardMstModel> cardMstModelList,
		                                IEnumerable<ItemMstModel> itemMstModelList,
		                                int crystalCount)
        {
            // The entry stays hidden and unparented until SortByPriority parents and activates it.
            var view = Instantiate(AGShopItemViewPrefab);
			view.gameObject.SetActive(false);
            view.SetUI(itemShopMstModel, bonusList,
						itemShopCountDataModel, 
						cardMstModelList,
						itemMstModelList,
						crystalCount);
            
            AGShopItemViewList.Add(view);
            return view;
        }

        public void DestroyAll()
        {
        	// Walking backward means each removal leaves the indices still to be visited
        	// unchanged.
        	for (int i = AGShopItemViewList.Count - 1; i >= 0; i--)
        	{
        		var view = AGShopItemViewList[i];
        		AGShopItemViewList.Remove(view);
            	Destroy(view.gameObject);
        	}
        }
        
        private void AddLast()
        {
            // SetUI is never called on the tail view; it goes into the list so that DestroyAll
            // also removes it.
            var view = Instantiate(itemShopPartLastViewPrefab);
            view.transform.SetParent(itemShopScrollViewContentParent, false);
            AGShopItemViewList.Add(view);
        }
        
        public void SortByPriority()
        {
        	// Final order puts all still-buyable entries before non-buyable ones, each part
        	// grouped as limited, then new, then unbadged, with ascending Priority inside each
        	// group; e.g. a buyable limited entry with priority 9 comes before a buyable new one
        	// with priority 1.
        	var limitedView = AGShopItemViewList.Where(x => x.IsLimited);
        	var limitedBuyable = limitedView.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
        	var limitedDisable = limitedView.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);
        	
        	var newView = AGShopItemViewList.Where(x => !x.IsLimited && x.IsNew);
        	var newBuyable = newView.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
        	var newDisable = newView.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);

        	var noViewBadge = AGShopItemViewList.Where(x => !x.IsNew && !x.IsLimited);
        	var noBadgeBuyable = noViewBadge.Where(x => x.StillBuyable).OrderBy(x => x.Priority);
        	var noBadgeDisable = noViewBadge.Where(x => !x.StillBuyable).OrderBy(x => x.Priority);
        	
        	var buyable = limitedBuyable.Concat(newBuyable).Concat(noBadgeBuyable);
        	var disable = limitedDisable.Concat(newDisable).Concat(noBadgeDisable);
        	
        	var all = buyable.Concat(disable);
        	
        	// The LINQ queries are deferred and are evaluated here against the current list.
        	foreach (var view in all)
			{
				view.transform.SetParent(itemShopScrollViewContentParent, false);
				view.gameObject.SetActive(true);
			}
			// The disable query is passed unevaluated and is enumerated again after the frame
			// wait.
			StartCoroutine(SetDisableHeight(disable));
        }
        
        // HACK レイアウト計算が終わらないため、１フレーム待つ必要性があり
        private IEnumerator SetDisableHeight(IEnumerable<AGShopItemView> disableAll)
        {
        	// Waiting until the end of the frame lets layout set the viewRectTransform sizes
        	// before SetHeight copies them.
        	yield return new WaitForEndOfFrame();
        	foreach (var view in disableAll)
			{
        		view.SetHeight();
			}
			// A newly parented transform becomes the last child, so the tail sits after all sorted
			// entries.
			AddLast();
        }
    }
}
