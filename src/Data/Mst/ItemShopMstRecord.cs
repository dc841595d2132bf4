/*
 * Holds one item shop master row as plain settable properties on a Serializable CachedRecordBase
 * subclass, with no logic of its own. Sale, payment and count-limit kinds use enums nested in
 * ItemShopMstModel rather than raw integers, while the startTime/endTime window, hidden and
 * deleted flags are stored exactly as given.
 */
using System;

using Alice.Model.Shop;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class ItemShopMstRecord : CachedRecordBase
	{
		public int itemShopMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public string assetBundleName { get; set; }
		public string resourceName { get; set; }
		public ItemShopMstModel.SaleType saleType { get; set; }
		public int normalItemShopMstId { get; set; }
		public int priority { get; set; }
		public ItemShopMstModel.PaymentType paymentType { get; set; }
		public int price { get; set; }
		public ItemShopMstModel.CountLimitType countLimitType { get; set; }
		public int limitNumber { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public bool isHidden { get; set; }
		public bool isDeleted { get; set; }
		public DateTime createdTime { get; set; }
		public DateTime updatedTime { get; set; }
	}
}
