using System.Collections.Generic;
using UnityEngine;
using QuaviNex;
using Aries.Purchase;
using Aries.Http.Util;
using UnityEngine.UI;
using Alice.View.Shop;
using Alice.Model;
using Alice.AssetBundle.Common;
using System.Linq;
using RenvaNix.Core.Common;
using AG.Net;
using DG.Tweening;

namespace AG.Controller
{
    /// <summary>
    /// Crystal product list view.
    /// </summary>
    public class AGShopCrystalListView : MonoBehaviour
    {
        /// <summary>
        /// Header text of shop card list.
        /// Not include empty label.
        /// </summary>
        [SerializeField] Text headerText;
        /// <summary>
        /// Text in ItemShopList don't have normal item.
        /// </summary>
        [SerializeField] Text emptyListText;
        [SerializeField] AGShopCrystalPartView itemPrefab;
        [SerializeField] RectTransform productListParent;

        /// <summary>
        /// Holds every entry built by setProduct; Clear destroys the children but never empties
        /// this list.
        /// </summary>
        List<AGShopCrystalPartView> itemShopCrystalPartViewList = new List<AGShopCrystalPartView> ();

        public void SetHeaderText (string text)
        {
            headerText.text = text;
        }

        /// <summary>
        /// Sets empty list text.
        /// </summary>
        /// <param name="isActive">If set to <c>true</c> active texts.</param>
        public void SetEmptyListText (bool isActive, string message = null)
        {
            // The empty-list label is optional in the prefab; with none assigned the call does
            // nothing.
            if (emptyListText == null)
            {
                return;
            }

            emptyListText.gameObject.SetActive (isActive);
            // A null or empty message keeps the label's current text, so only visibility changes.
            if (!string.IsNullOrEmpty (message))
            {
                emptyListText.text = message;
            }
        }

        /// <summary>
        /// Sets the normal items.
        /// </summary>
        /// <param name="res">Product list response.</param>
        /// <param name="productType">Product type.</param>
        public void SetProductsPopulated (AGShopItemInfoRes res, GameLibProductType productType)
        {
            // Each call appends entries without clearing, so call Clear first to avoid duplicates;
            // productType is not read here.
            foreach (AGShopItemInfo product in res.productList)
            {
                // Every entry is built with CampaignNone, so no sale-type badge or campaign info
                // applies.
                setProduct(GameLibProductSaleType.CampaignNone, product);
            }
        }

        /// <summary>
        /// Gets the sorted product list.
        /// </summary>
        /// <returns>The sorted product list.</returns>
        /// <param name="productList">Product list.</param>
        List<Product> GetSortedProductList (ProductList productList)
        {
            // Copies the products into a list so that they can be ordered by priority.
            List<Product> ProductListList = new List<Product> ();
            for (int i = 0; i < productList.getProductCount (); i++)
            {
                ProductListList.Add (productList.getProduct (i));
            }

            // OrderBy is a stable sort, so products with equal priority keep their original order;
            // lower priority values come first.
            return ProductListList.OrderBy (record => record.getPriority ()).ToList ();
        }

        /// <summary>
        /// Gets the ticket status.
        /// </summary>
        /// <returns>The ticket status.</returns>
        /// <param name="amenityLabel">Amenity label.</param>
        /// <param name="ticketStatusList">Ticket status list.</param>
        Ticket getTicketStatus (string amenityLabel, List<Ticket> ticketStatusList)
        {
            // Returns the first ticket whose label matches; duplicates after it are ignored.
            foreach (Ticket t in ticketStatusList)
            {
                if (t.AmenityLabel == amenityLabel)
                {
                    return t;
                }
            }
            // A null result means no ticket carries this label, and callers must check for it.
            return null;
        }

        /// <summary>
        /// Sets the product.
        /// </summary>
        /// <param name="productSaleType">Product sale type.</param>
        /// <param name="product">Product.</param>
        void setProduct (GameLibProductSaleType productSaleType, AGShopItemInfo product)
        {
            // Initialize resets every field before the product is stored, so this order keeps
            // stale text from a reused view out of the new entry.
            AGShopCrystalPartView prefab = instantiateProductPrefab (product);
            prefab.Initialize (product);
            // Must follow Initialize, since it reads the product that Initialize stores.
            prefab.SetCommonInformation ();
            prefab.SetBadge (productSaleType);
            setCampaignInfo (prefab, productSaleType);
            itemShopCrystalPartViewList.Add (prefab);
        }

        /// <summary>
        /// Sets the campaign info.
        /// </summary>
        /// <param name="prefab">Prefab.</param>
        /// <param name="productSaleType">Item campaign type.</param>
        void setCampaignInfo (AGShopCrystalPartView prefab, GameLibProductSaleType productSaleType)
        {
        }

        /// <summary>
        /// Instantiates the product prefab.
        /// </summary>
        /// <returns>The product prefab.</returns>
        /// <param name="product">Product.</param>
        AGShopCrystalPartView instantiateProductPrefab (AGShopItemInfo product)
        {
            AGShopCrystalPartView prefab = Instantiate (itemPrefab);
            // Passing false for worldPositionStays keeps the prefab's local layout values under
            // the list parent, not its world position.
            prefab.gameObject.transform.SetParent (productListParent, false);
            return prefab;
        }

        /// <summary>
        /// Clear the Item List.
        /// </summary>
        public void Clear ()
        {
            // Children are destroyed from the last index down; Destroy is deferred to the end of
            // the frame, so childCount stays the same during the loop.
            var childCount = productListParent.transform.childCount;
            for (int i = childCount - 1; i >= 0; i--)
            {
                Destroy (productListParent.transform.GetChild (i).gameObject);
            }
        }
    }
}
