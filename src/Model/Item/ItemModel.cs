/*
 * Joins one item master record with the matching held-item record and exposes their fields, mostly
 * from the master. The held record may be null, meaning none held, and Count turns that into 0.
 * Every other property reads the master record directly, so a model built without a master record
 * only supports Count and RequiredCount. RequiredCount is the only writable member and the factory
 * does not set it.
 */
using System;
using Alice.Config;
using Alice.Data.Item;
using Alice.Data.Mst;
using Alice.Net.Http.Item;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.Item
{
    public class ItemModel
    {
        /// <summary>
        /// Held-item record; null when the store has none for this master id.
        /// </summary>
        ItemDataRecord itemDataRecord;
        /// <summary>
        /// Master record; when built by ItemModelFactory.Create(ItemDataRecord), it is null if no
        /// master matches the record's itemMstId.
        /// </summary>
        ItemMstRecord  itemMstRecord;

        /// <summary>
        /// Internal, so instances come from ItemModelFactory, which queries the store for whichever
        /// record was not passed in.
        /// </summary>
        internal ItemModel(
            ItemDataRecord itemDataRecord,
            ItemMstRecord  itemMstRecord
            )
        {
            this.itemDataRecord = itemDataRecord;
            this.itemMstRecord  = itemMstRecord;
        }

        /// <summary>
        /// アイテム所持数
        /// </summary>
        public int Count
        {
            get
            {
                // A missing record counts as zero held, which is the value GetHoldAll filters on.
                return this.itemDataRecord != null ? this.itemDataRecord.num : 0;
            }
        }

        public int ItemMstId
        {
            get
            {
                // Taken from the master, not the held record; the factory matches both records on
                // this id, so they agree when both exist.
                return this.itemMstRecord.itemMstId;
            }
        }

        /// <summary>
        /// アイテム名
        /// </summary>
        public string Name
        {
            get
            {
                return this.itemMstRecord.name;
            }
        }

        /// <summary>
        /// アイテム詳細
        /// </summary>
        public string Description
        {
            get
            {
                return this.itemMstRecord.description;
            }
        }

        /// <summary>
        /// 通知などで使うテキスト
        /// </summary>
        public string NoticeDescription
        {
            get
            {
                return this.itemMstRecord.noticeDescription;
            }
        }

        /// <summary>
        /// タイプ
        /// </summary>
        public int Type
        {
            get
            {
                // Raw int here, unlike ItemMstModel, which casts this value to ItemType.
                return this.itemMstRecord.type;
            }
        }

        /// <summary>
        /// 効果
        /// </summary>
        public int EffectType
        {
            get
            {
                // Raw int, while ItemMstModel.EffectType casts it to ItemEffectType;
                // BoostItemModelFactory looks masters up by this value.
                return this.itemMstRecord.effectType;
            }
        }

        /// <summary>
        /// 効果値
        /// </summary>
        public int EffectValue
        {
            get
            {
                return this.itemMstRecord.effectValue;
            }
        }

        /// <summary>
        /// 効果時間
        /// </summary>
        public int EffectTime
        {
            get
            {
                return this.itemMstRecord.effectTime;
            }
        }

        /// <summary>
        /// 解禁するキャラのID
        /// BM
        /// </summary>
        public int LimitBreakCharacterMstId
        {
            get
            {
                return this.itemMstRecord.limitBreakCharacterMstId;
            }
        }

        /// <summary>
        /// 解禁する数
        /// BM
        /// </summary>
        public int LimitBreakCount
        {
            get
            {
                return this.itemMstRecord.limitBreakCount;
            }
        }

        /// <summary>
        /// レアリティ
        /// </summary>
        public int Rarity
        {
            get
            {
                return this.itemMstRecord.rarity;
            }
        }

        /// <summary>
        /// 利用可能かフラグ
        /// </summary>
        public int CanUse
        {
            get
            {
                // The stored int is returned as is; no conversion to bool happens here.
                return this.itemMstRecord.canUse;
            }
        }

        public int IsDisplay
        {
            get
            {
                return this.itemMstRecord.isDisplay;
            }
        }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Priority
        {
            get
            {
                return this.itemMstRecord.priority;
            }
        }

        /// <summary>
        /// 保持可能最大数（0で無限）
        /// </summary>
        public int MaxNum
        {
            get
            {
                return this.itemMstRecord.maxNum;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.itemMstRecord.startTime;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.itemMstRecord.endTime;
            }
        }

        public string TransitionSceneName
        {
            get
            {
                return this.itemMstRecord.transitionSceneName;
            }
        }

        public string AssetBundleName
        {
            get
            {
                return this.itemMstRecord.assetBundleName;
            }
        }

        public string ResourceName
        {
            get
            {
                return this.itemMstRecord.resourceName;
            }
        }

        public DateTime CreatedTime
        {
            get
            {
                return this.itemMstRecord.createdTime;
            }
        }

        /// <summary>
        /// Starts at 0 and is not filled from either record; callers assign it after construction.
        /// </summary>
        public int RequiredCount { get; set; }

        /// <summary>
        /// 期間が適切かどうかを返す
        /// </summary>
        public bool IsValid()
        {
            // Passes the master's start and end times to DateUtil.AreBothDatesValid and returns
            // its result unchanged.
            return DateUtil.AreBothDatesValid( StartTime, EndTime );
        }

    }
}
