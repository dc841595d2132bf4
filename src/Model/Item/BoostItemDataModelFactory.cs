/*
 * Models boost items and reads or replaces them in the local database. Each model wraps one
 * BoostItemRecord and compares its times with ServerTime.Now to tell whether the boost is running
 * and how long is left. The repository's coroutine calls ItemApi.GetBoostItem and, once that call
 * succeeds or fails, reads all records from Rdb and passes the list to the callback. GetAll and
 * GetByEffectType read Rdb directly, and UpdateRecordList replaces the stored rows.
 */
using Alice.Data.Item;
using Alice.Net.Http.Item;
using Aries.Common;
using Aries.Http.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.Item
{
    public class BoostItemDataModel
    {
        private BoostItemRecord useBoostItemRecord;

        public BoostItemDataModel(
            BoostItemRecord boostItemRecord
        )
        {
            useBoostItemRecord = boostItemRecord;
        }

        public int ItemMstId
        {
            // Reads effectItemMstId from the record.
            get { return useBoostItemRecord.effectItemMstId; }
        }

        public ItemEffectType EffectType
        {
            get
            {
                // The raw int is cast without a range check, so a value with no named member still
                // produces an ItemEffectType.
                return (ItemEffectType)useBoostItemRecord.effectType;
            }
        }

        public int EffectValue
        {
            get { return useBoostItemRecord.effectValue; }
        }

        public DateTime StartTime
        {
            get { return useBoostItemRecord.startTime; }
        }

        public DateTime EndTime
        {
            get { return useBoostItemRecord.endTime; }
        }

        /// <summary>
        /// The window is half-open: true at exactly StartTime, false at exactly EndTime. Example:
        /// with a start of 10:00 and an end of 11:00, it is true at 10:00 and 10:59 and false at
        /// 11:00.
        /// </summary>
        public bool IsBoost
        {
            get
            {
                var now = ServerTime.Now;
                return (StartTime <= now && EndTime > now);
            }
        }

        public TimeSpan RemainTime
        {
            get
            {
                var now = ServerTime.Now;
                // Becomes negative once EndTime has passed. It reads the clock separately from
                // IsBoost, so the two values can disagree right at the boundary.
                var remainTime = EndTime - now;
                return remainTime;
            }
        }
    }

    public class BoostItemDataModelFactory : AriesSingleton<BoostItemDataModelFactory>
    {
        public BoostItemDataModelFactory()
        {

        }

        public BoostItemDataModel Create(
            BoostItemRecord boostItemRecord
        )
        {
            // A null record maps to null; GetByEffectType relies on this when no record matches.
            if (boostItemRecord == null)
            {
                return null;
            }
            return new BoostItemDataModel(
                boostItemRecord
            );
        }
    }

    public class BoostItemDataModelRepository : AriesSingleton<BoostItemDataModelRepository>
    {
        public BoostItemDataModelRepository()
        {

        }

        /// <summary>
        /// Must be run as a Unity coroutine for WaitUntil to suspend it. Both API handlers ignore
        /// the response and take the list from GetAll. The error handler reports the errors to
        /// onError first, then still delivers the local list to callback.
        /// </summary>
        public IEnumerator GetAllFromCacheOrDownload(Action<List<BoostItemDataModel>> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            List<BoostItemDataModel> boostItemDataModelList = null;
            var isFinishApi = false;

            ItemApi.GetBoostItem(res =>
            {
                boostItemDataModelList = GetAll();
                isFinishApi = true;
            },
            errors =>
            {
                if (onError != null) { onError(errors); }
                boostItemDataModelList = GetAll();
                isFinishApi = true;
            });

            // Waits until the list is non-empty or the request finished; on failure the list is
            // read from the local database.
            yield return new UnityEngine.WaitUntil(() => {
                return CollectionUtil.IsNullOrEmpty(boostItemDataModelList) == false
                || isFinishApi;
            });

            callback(boostItemDataModelList);
        }

        public List<BoostItemDataModel> GetAll()
        {
            // A null or empty result gives an empty list; otherwise there is one model per record,
            // in the order Rdb returns them.
            var boostItemRecords = AriesSingleton<Rdb>.Instance.GetDataSync<BoostItemRecord>();
            var boostItemDataModelList = new List<BoostItemDataModel>();
            if (CollectionUtil.IsNullOrEmpty(boostItemRecords))
            {
                return boostItemDataModelList;
            }

            foreach (var boostItemRecord in boostItemRecords)
            {
                boostItemDataModelList.Add(
                    AriesSingleton<BoostItemDataModelFactory>.Instance.Create(boostItemRecord)
                );
            }

            return boostItemDataModelList;
        }

        public BoostItemDataModel GetByEffectType(int effectType)
        {
            // Takes the first record whose effectType matches. When none matches, FirstOrDefault
            // yields null and the factory returns null, so callers must check for null.
            return AriesSingleton<BoostItemDataModelFactory>.Instance.Create(AriesSingleton<Rdb>.Instance.GetDataSync<BoostItemRecord>(
                record => record.effectType == effectType
            ).FirstOrDefault());
        }

        public void UpdateRecordList(BoostItemRecord[] boostItemList)
        {
            // Deleting first leaves the table holding exactly the given array, with no rows left
            // over from earlier data.
            AriesSingleton<Rdb>.Instance.DeleteAll<BoostItemRecord>();
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(boostItemList);
        }
    }
}
