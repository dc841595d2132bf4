/*
 * Crystal product list built by instantiating one ItemShopCrystalPartView per product under a
 * shared parent. The SetProductsPopulated overloads copy a ProductList into a priority-sorted
 * list. Each then asks the purchase manager for the product's sale type from its campaign mode,
 * consumable flag and limited count, and builds a part for each product of a matching type.
 * setProduct initializes the part, fills common fields and badges, and applies campaign-specific
 * limit text. Clear destroys every child of the parent, and SetButtonParts appends an extra button
 * object after the products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviNex;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalListView : MonoBehaviour
    {
        [SerializeField]
        private Text headerText;

        [SerializeField]
        private Text emptyListText;

        [SerializeField]
        private ItemShopCrystalPartView itemPrefab;

        [SerializeField]
        private RectTransform productListParent;

        [SerializeField]
        private GameObject buttonPartsPrefab;

        /// <summary>
        /// Holds each part created by setProduct, in creation order.
        /// </summary>
        private List<ItemShopCrystalPartView> itemShopCrystalPartViewList = new List<ItemShopCrystalPartView>();

        public void SetHeaderText(string text)
        {
            headerText.text = text;
        }

        public void SetEmptyListText(bool isActive, string message = null)
        {
            // Returns without effect when no empty-list text is assigned; a null or empty message
            // keeps the current text while still toggling visibility.
            if(emptyListText == null) return;

            emptyListText.gameObject.SetActive(isActive);

            if (!string.IsNullOrEmpty(message))
            {
                emptyListText.text = message;
            }
        }

        public void SetProductsPopulated(ProductList productList, List<Ticket> ticketStatusList, Aries.Purchase.GameLibProductType productType)
        {
            var sortedProductList = GetSortedProductList(productList);

            foreach (Product product in sortedProductList)
            {
                Aries.Purchase.GameLibProductSaleType productSaleType = Aries.Purchase.PurchaseGameLibProductManager.GetProductSaleType(
                        product.getCampaignMode(),
                        product.getConsumable(),
                        product.getLimitedCount());

                // This overload builds only General and Ticket products; ticket products go
                // through the three-argument setProduct with the Ticket found for their amenity
                // label, or null if none matches.
                if (product.getProductType() == (int)Aries.Purchase.GameLibProductType.General)
                {
                    setProduct(productSaleType, product);
                }
                else if (product.getProductType() == (int)Aries.Purchase.GameLibProductType.Ticket)
                {
                    setProduct(productSaleType, product, getTicketStatus(product.getAmenityLabel(), ticketStatusList));
                }
            }
        }

        public void SetProductsPopulated(ProductList productList, Aries.Purchase.GameLibProductType productType)
        {
            var sortedProductList = GetSortedProductList(productList);

            foreach (Product product in sortedProductList)
            {
                Aries.Purchase.GameLibProductSaleType productSaleType = Aries.Purchase.PurchaseGameLibProductManager.GetProductSaleType(
                        product.getCampaignMode(),
                        product.getConsumable(),
                        product.getLimitedCount());

                // Here a product is built only when its type equals the requested productType.
                if (product.getProductType() == (int)productType)
                {
                    setProduct(productSaleType, product);
                }
            }
        }

        List<Product> GetSortedProductList(ProductList productList)
        {
            List<Product> productListTemp = new List<Product>();

            for (int i = 0; i < productList.getProductCount(); i++)
            {
                productListTemp.Add(productList.getProduct(i));
            }
            
            // OrderBy is a stable sort on ascending priority, so products with equal priority keep
            // their ProductList order.
            return productListTemp.OrderBy(record => record.getPriority()).ToList();
        }

        public void SetButtonParts()
        {
            // A fresh copy of the button prefab is activated and parented with worldPositionStays
            // false, so it becomes the last child after the products placed so far.
            var buttonParts = UnityEngine.Object.Instantiate(buttonPartsPrefab);
            buttonParts.SetActive(true);
            buttonParts.transform.SetParent(productListParent, false);
        }

        private Ticket getTicketStatus(string amenityLabel, List<Ticket> ticketStatusList)
        {
            // Linear search that returns the first ticket whose AmenityLabel equals the label, or
            // null when none matches; the list must not be null because foreach would throw.
            foreach (Ticket ticket in ticketStatusList)
            {
                if (ticket.AmenityLabel == amenityLabel)
                {
                    return ticket;
                }
            }

            return null;
        }

        void setProduct(
            Aries.Purchase.GameLibProductSaleType productSaleType,
            Product product)
        {
            // Order matters: Initialize resets the part and stores the product, which
            // SetCommonInformation, SetBadge and the campaign setters then read.
            ItemShopCrystalPartView prefab = instantiateProductPrefab(product);
            prefab.Initialize(product);
            prefab.SetCommonInformation();
            prefab.SetBadge(productSaleType);
            setCampaignInfo(prefab, productSaleType);

            itemShopCrystalPartViewList.Add(prefab);
        }

        void setProduct(
            Aries.Purchase.GameLibProductSaleType productSaleType,
            Product product,
            Ticket ticket)
        {
            ItemShopCrystalPartView prefab = instantiateProductPrefab(product);
            prefab.Initialize(product);
            prefab.SetCommonInformation();
            prefab.SetBadge(productSaleType);
            // Differs from the two-argument overload only by the SetBonusPart call with the
            // product's amenity label.
            prefab.SetBonusPart(product.getAmenityLabel());
            setCampaignInfo(prefab, productSaleType);

            itemShopCrystalPartViewList.Add(prefab);
        }

        void setCampaignInfo(ItemShopCrystalPartView prefab, Aries.Purchase.GameLibProductSaleType productSaleType)
        {

            // CampaignNone hides the day-limit text; each campaign type calls its own setter on
            // the part; Exception and unlisted types leave the part as the earlier calls set it.
            switch (productSaleType)
            {
                case Aries.Purchase.GameLibProductSaleType.CampaignNone:
                    prefab.SetItemShopDayLimitText(false);
                    break;
                case Aries.Purchase.GameLibProductSaleType.FirstLimited:
                    prefab.SetFirstLimitedInfomation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.CountLimited:
                    prefab.SetCountLimitedInformation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.Increase:
                    prefab.SetIncreaseInformation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.PriceDown:
                    prefab.SetPriceDownInformation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.IncreaseLimited:
                    prefab.SetIncreaseLimitedInformation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.PriceDownLimited:
                    prefab.SetPriceDownLimitedInformation();
                    break;
                case Aries.Purchase.GameLibProductSaleType.Exception:
                default:
                    break;
            }
        }

        ItemShopCrystalPartView instantiateProductPrefab(Product product)
        {
            ItemShopCrystalPartView itemShopCrystalPartView = UnityEngine.Object.Instantiate(itemPrefab);
            // worldPositionStays is false so the copy follows the parent's layout instead of
            // keeping its prefab world position.
            itemShopCrystalPartView.gameObject.transform.SetParent(productListParent, false);
            return itemShopCrystalPartView;
        }

        public void Clear()
        {
            // Children are destroyed from last to first; Destroy takes effect at the end of the
            // frame, so childCount still counts them until then.
            int lastIndex = productListParent.transform.childCount - 1;

            for (int i = lastIndex; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(productListParent.transform.GetChild(i).gameObject);
            }
        }
    }
}
