/*
 * Client calls for the item endpoints: fetching item master data, fetching owned item data, using
 * an item, and setting or reading boost items. Each call is posted as a MessagePack request
 * through AppMsgPackDataApi.Post, using the request and response types declared here. Success
 * handlers write the results into the local Rdb store before or alongside the caller's callback.
 * Two static flags decide whether owned items and boost items are served from the local store
 * instead of the network. They are set only after a successful fetch, and ClearItem (items only)
 * or OnResetCache (both) clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Item;
using Alice.Data.Mst;
using Alice.Model.Item;
using Alice.Net.Http.Common;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Net.Http.Item
{
    [MsgpackTypemap]
    public class ItemMstListReq : AppReqBase
    {
    }

    [MsgpackTypemap]
    public class ItemMstListRes : AppResBase
    {
        public ItemMstRecord[] itemMstList;
    }
    
    [MsgpackTypemap]
    public class ItemDataListReq : AppReqBase
    {
    }
    
    [MsgpackTypemap]
    public class ItemDataListRes : AppResBase
    {
        public ItemDataRecord[] itemDataList;
    }

    [MsgpackTypemap]
    public class UseItemDataReq : AppReqBase
    {
        /// <summary>
        /// Master id of the item to use and the quantity, copied from UseItemData's arguments.
        /// </summary>
        public int itemMstId;
        public int num;
    }
    
    [MsgpackTypemap]
    public class UseItemDataRes : AppResBase
    {
        public bool success;
        public string message;
        /// <summary>
        /// The updated record for the used item, which UseItemData writes to the local store before
        /// calling back.
        /// </summary>
        public ItemDataRecord itemData;
    }
    
    public class ItemApi
    {
        private const string ItemMstListUrl = "/api/item/get_item_mst_list";
        private const string ItemDataListUrl = "/api/item/get_item_data_list";
        private const string UseItemDataUrl = "/api/item/use_item_data";
        private const string SetBoostItemUrl = "/api/item/set_boost_item";
        private const string GetBoostItemUrl = "/api/item/get_boost_item";
        
        /// <summary>
        /// キャッシュフラグ
        /// </summary>
        private static bool itemCacheFlag = false;
        /// <summary>
        /// Set true only after GetBoostItem has stored a fetched list; while it is true,
        /// GetBoostItem answers from the local store without posting.
        /// </summary>
        private static bool boostItemCacheFlag = false;


        /// <summary>
        /// アイテムキャッシュクリア
        /// </summary>
        public static void ClearItem()
        {
            // The records are deleted before the flag is cleared, so the next GetItemDataList
            // fetches from the server instead of returning an empty local list.
            AriesSingleton<Rdb>.Instance.DeleteAll<ItemDataRecord>();
            itemCacheFlag = false;
        }

        /// <summary>
        /// アイテムキャッシュ
        /// </summary>
        /// <param name="itemDataList"></param>
        public static void CacheItem(ItemDataRecord[] itemDataList)
        {
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(itemDataList);
            // From here on, GetItemDataList serves the local records without posting.
            itemCacheFlag = true;
        }

        public static void UpdateItem(ItemDataRecord[] itemDataList)
        {
            // A null or empty array is ignored and nothing is written.
            if (!CollectionUtil.IsNullOrEmpty(itemDataList))
            {
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(itemDataList);
            }
        }

        public static void UpdateItem(ItemDataRecord itemData)
        {
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(itemData);
        }

        /// <summary>
        /// キャッシュ初期化
        /// </summary>
        public static void OnResetCache()
        {
            // Only the flags are cleared and stored records stay, so the next GetItemDataList or
            // GetBoostItem call goes to the server.
            itemCacheFlag = false;
            boostItemCacheFlag = false;
        }

        /// <summary>
        /// アイテムマスター一覧
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="onError"></param>
        public static void GetItemMstList(Action<ItemMstListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // This handler runs before the caller's callback because combined delegates fire in
            // the order they were added; existing master records are deleted first, so entries
            // missing from the new response do not linger.
            Action<ItemMstListRes> onSuccess = res =>
            {
                // キャッシュ削除
                AriesSingleton<Rdb>.Instance.DeleteAll<ItemMstRecord>();
                // 一覧登録
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            
            var req = new ItemMstListReq();
            AppMsgPackDataApi.Post(ItemMstListUrl, req, onSuccess + callback, onError);
        }
        
        /// <summary>
        /// アイテム一覧
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="onError"></param>
        public static void GetItemDataList(Action<ItemDataListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // On a cache hit the callback runs synchronously, before this method returns, with
            // every ItemDataRecord row read from the local store.
            if (itemCacheFlag)
            {
                ItemDataListRes res = new ItemDataListRes();
                res.itemDataList = AriesSingleton<Rdb>.Instance.GetDataSync<ItemDataRecord>().ToArray();

                callback(res);
            }
            else
            {
                // On a cache miss the fetched list is stored and the flag is set before the
                // callback, so the next call is served from the cache.
                Action<ItemDataListRes> onSuccess = res =>
                {
                    // キャッシュ
                    CacheItem(res.itemDataList);
                    callback(res);
                };

                var req = new ItemDataListReq();
                AppMsgPackDataApi.Post(ItemDataListUrl, req, onSuccess, onError);
            }
        }
        
        /// <summary>
        /// アイテム使用
        /// </summary>
        /// <param name="itemMstId"></param>
        /// <param name="num"></param>
        /// <param name="callback"></param>
        /// <param name="onError"></param>
        public static void UseItemData(int itemMstId, int num, Action<UseItemDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<UseItemDataRes> onSuccess = res =>
            {
                // Only the single returned record is written, and the item cache flag is left as
                // it is.
                UpdateItem(res.itemData);
                callback(res);
            };

            var req = new UseItemDataReq();
            req.itemMstId = itemMstId;
            req.num = num;
            AppMsgPackDataApi.Post(UseItemDataUrl, req, onSuccess, onError);
        }

        public static void SetBoostItem(int itemMstId,int overEffectType,Action<SetBoostItemRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // This handler runs ahead of onSuccess: the item record with the reduced count is
            // stored and the boost repository gets the new list, while boostItemCacheFlag is left
            // unchanged.
            Action<SetBoostItemRes> callback = res =>
            {
                //所持数を減らす
                ItemApi.UpdateItem(res.itemData);
                //現在使用しているブーストアイテムの更新
                AriesSingleton<BoostItemDataModelRepository>.Instance.UpdateRecordList(res.boostItemList);
            };
            
            var req = new SetBoostItemReq();
            req.itemMstId = itemMstId;
            req.overEffectType = overEffectType;

            // onSuccess is optional, and combining it with null leaves just the local update step.
            AppMsgPackDataApi.Post(SetBoostItemUrl, req, callback + onSuccess, onError); 
        }

        public static void GetBoostItem(Action<GetBoostItemRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // On a cache hit the response is built from the stored BoostItemRecord rows and
            // returned synchronously; onSuccess is null-checked here because it is optional.
            if(boostItemCacheFlag)
            {
                GetBoostItemRes res = new GetBoostItemRes();
                res.boostItemList = AriesSingleton<Rdb>.Instance.GetDataSync<BoostItemRecord>().ToArray();
                if (onSuccess != null)
                {
                    onSuccess(res);
                }
                return;
            }

            Action<GetBoostItemRes> callback = res =>
            {
                // Old boost records are cleared before the response is stored, and then the flag
                // is set so later calls read from the local store.
                AriesSingleton<Rdb>.Instance.DeleteAll<BoostItemRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                boostItemCacheFlag = true;
            };

            var req = new GetBoostItemReq();

            AppMsgPackDataApi.Post(GetBoostItemUrl, req, callback + onSuccess, onError);
        }

        [MsgpackTypemap]
        public class SetBoostItemReq : AppReqBase
        {
            public int itemMstId;
            /// <summary>
            /// Passed through from SetBoostItem's argument; this code does not interpret it.
            /// </summary>
            public int overEffectType;
        }

        [MsgpackTypemap]
        public class SetBoostItemRes : AppResBase
        {
            public bool success;
            public BoostItemRecord[] boostItemList;
            public ItemDataRecord itemData;
        }

        [MsgpackTypemap]
        public class GetBoostItemReq : AppReqBase
        {
        }

        [MsgpackTypemap]
        public class GetBoostItemRes : AppResBase
        {
            public BoostItemRecord[] boostItemList;
        }
    }
}
