/*
 * Wraps item shop master rows and answers shop questions about each one: which id identifies it,
 * whether it is valid, new or limited, and whether it can still be bought. The buy check combines
 * countLimitType and limitNumber with a purchase count taken from an ItemShopCountDataModel. Date
 * checks rely on ServerTime.Now and DateUtil. The repository either wraps every shop record or
 * first filters to normal or special sales that are open now.
 */
using System;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using System.Collections.Generic;
using RenvaNix.Util;
using Aries.Http.Util;

namespace Alice.Model.Shop
{
    // OOPoint Ordinary Object
	public class ItemShopMstModel
	{
        public Alice.Data.Mst.ItemShopMstRecord itemShopMstRecord;

        public ItemShopMstModel(Alice.Data.Mst.ItemShopMstRecord itemShopMstRecord)
        {
            this.itemShopMstRecord = itemShopMstRecord;
        }

        private const int dayNumberToDetermineIfNew = 3;

        public enum SaleType
        {
            Normal = 1,
            Special = 2,
        }
        public enum PaymentType
        {
            Coin = 1,
            Money = 2,
        }

        public enum CountLimitType
        {
            NoLimitCount = 0,
            PeriodCountLimit = 1,
            DailyLimitCount = 2,
        }

        public int GetUniqueId()
        {
            // Special sales return the record's normalItemShopMstId instead of their own
            // itemShopMstId. Every other sale type returns itemShopMstId.
            return this.itemShopMstRecord.saleType == SaleType.Special ? itemShopMstRecord.normalItemShopMstId : itemShopMstRecord.itemShopMstId;
        }

        public bool CanBuy(ItemShopCountDataModel itemShopCountDataModel)
        {
            // A missing count model is read as zero purchases.
            var purchaseCount = !System.Object.ReferenceEquals(itemShopCountDataModel, null)? itemShopCountDataModel.itemShopCountDataRecord.purchaseCount : 0;

            // Buying is allowed outright unless the item is period limited, or is daily limited on
            // the day DateUtil reports its endTime as today. In those cases limitNumber minus
            // purchases must stay positive. For example, a period limit with limitNumber 3 allows
            // purchase counts 0 to 2 and refuses at 3. NoLimitCount always returns true.
            return !this.IsPeriodCountLimit() && (!this.IsDailyCountLimit() || !this.IsLastDate())
				?true:itemShopMstRecord.limitNumber - purchaseCount > 0;
        }
        
        public bool IsValid()
        {
            // Hidden or deleted rows are invalid. The start and end times are judged by
            // DateUtil.AreBothDatesValid.
            return !this.itemShopMstRecord.isHidden &&
                   !this.itemShopMstRecord.isDeleted &&
                   DateUtil.AreBothDatesValid(this.itemShopMstRecord.startTime, this.itemShopMstRecord.endTime);
        }

        public bool IsNoLimitCount() {
            return this.itemShopMstRecord.countLimitType == CountLimitType.NoLimitCount;
        }

		public bool IsDailyCountLimit() {
			return this.itemShopMstRecord.countLimitType == CountLimitType.DailyLimitCount;
		}

		public bool IsPeriodCountLimit() {
			return this.itemShopMstRecord.countLimitType == CountLimitType.PeriodCountLimit;
		}

        public bool IsPermanent()
        {
            return DateUtil.IsInfinite(this.itemShopMstRecord.endTime);
        }

        public bool IsNew()
        {
			DateTime startTime = this.itemShopMstRecord.startTime;
			// An item counts as new for three days after startTime, by server time. One starting
			// at 10:00 is new until just before 10:00 three days later.
			return startTime.AddDays (dayNumberToDetermineIfNew).CompareTo (ServerTime.Now) > 0;
        }

        public bool IsLimited()
        {
            return this.itemShopMstRecord.saleType == SaleType.Special;
        }

        /// <summary>
        /// Only the daily limit type can reach a last date. Every other type returns false.
        /// </summary>
        public bool IsLastDate() {
			switch (this.itemShopMstRecord.countLimitType) {
			case CountLimitType.DailyLimitCount: {
					return DateUtil.IsToday(this.itemShopMstRecord.endTime);
				}
			}
			return false;
        }
    }

    public class ItemShopMstModelFactory : AriesSingleton<ItemShopMstModelFactory>
    {
        public ItemShopMstModel Create(Alice.Data.Mst.ItemShopMstRecord itemShopMstRecord)
        {
            return new ItemShopMstModel(itemShopMstRecord);
        }
    }

    public class ItemShopMstModelRepository : AriesSingleton<ItemShopMstModelRepository>
    {
        public List<ItemShopMstModel> GetItemShopMstModelList()
        {
            var itemShopRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ItemShopMstRecord>();

            return itemShopRecordList.Select((Alice.Data.Mst.ItemShopMstRecord itemShopRecord) =>
            {
                return AriesSingleton<ItemShopMstModelFactory>.Instance.Create(itemShopRecord);
            }).ToList();
        }

        public List<ItemShopMstModel> GetAllNormalSale()
        {
            // DateTime.MinValue in startTime or endTime is treated as an open bound, so a row with
            // both unset passes as long as it is not hidden or deleted. ServerTime.Now is read
            // again for each record checked.
            var itemShopRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ItemShopMstRecord>()
                .Where(record => record.saleType == ItemShopMstModel.SaleType.Normal 
                    && (record.startTime == System.DateTime.MinValue || record.startTime < ServerTime.Now)
                    && (record.endTime == System.DateTime.MinValue || record.endTime > ServerTime.Now)
                    && !record.isHidden && !record.isDeleted).ToList();
            return itemShopRecordList.Select(itemShopRecord =>
            {
                return AriesSingleton<ItemShopMstModelFactory>.Instance.Create(itemShopRecord);
            }).ToList();
        }

        public List<ItemShopMstModel> GetAllSpecialSale()
        {
			// Uses the same open-now filter as GetAllNormalSale, but for the Special sale type.
			var itemShopRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ItemShopMstRecord>()
				.Where(record => record.saleType == ItemShopMstModel.SaleType.Special
				 && (record.startTime == System.DateTime.MinValue || record.startTime < ServerTime.Now)
				 && (record.endTime == System.DateTime.MinValue || record.endTime > ServerTime.Now)
				&& !record.isHidden && !record.isDeleted).ToList();
			return itemShopRecordList.Select(itemShopRecord =>
			{
				return AriesSingleton<ItemShopMstModelFactory>.Instance.Create(itemShopRecord);
			}).ToList();
        }
    }
}
