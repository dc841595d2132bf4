/*
 * Read-only view over one item master record, the static definition of an item: its texts, type,
 * effect values, limit-break target, display settings, validity period and asset names. Unlike
 * ItemModel, it converts type and effect type to enums and adds IsArcanaItem. It carries no held
 * count.
 */
using System;
using Alice.Config;
using Alice.Data.Mst;
using RenvaNix.Util;

namespace Alice.Model.Item
{
    public class ItemMstModel
    {
        /// <summary>
        /// Every property dereferences this record, so it must be non-null; ItemMstModelFactory
        /// returns null rather than wrapping a null record.
        /// </summary>
        public ItemMstRecord itemMstRecord;

        public ItemMstModel( ItemMstRecord itemMstRecord )
        {
            this.itemMstRecord = itemMstRecord;
        }

        /// <summary>
        /// 種別のID
        /// </summary>
        public int ItemMstId
        {
            get
            {
                return itemMstRecord.itemMstId;
            }
        }

        /// <summary>
        /// アイテム名
        /// </summary>
        public string Name
        {
            get
            {
                return itemMstRecord.name;
            }
        }

        /// <summary>
        /// アイテム詳細
        /// </summary>
        public string Description
        {
            get
            {
                return itemMstRecord.description;
            }
        }

        /// <summary>
        /// 通知などで使うテキスト
        /// </summary>
        public string NoticeDescription
        {
            get
            {
                return itemMstRecord.noticeDescription;
            }
        }

        /// <summary>
        /// タイプ
        /// </summary>
        public ItemType Type
        {
            get
            {
                // A plain enum cast: a stored int with no matching ItemType member still converts,
                // and then compares unequal to every named member.
                return ( ItemType ) itemMstRecord.type;
            }
        }

        /// <summary>
        /// 効果
        /// </summary>
        public ItemEffectType EffectType
        {
            get
            {
                // The same unchecked cast, to ItemEffectType; BoostItemModelFactory and
                // GetByEffectType work with the raw int instead.
                return ( ItemEffectType ) itemMstRecord.effectType;
            }
        }

        /// <summary>
        /// 効果値
        /// </summary>
        public int EffectValue
        {
            get
            {
                return itemMstRecord.effectValue;
            }
        }

        /// <summary>
        /// 効果時間
        /// </summary>
        public int EffectTime
        {
            get
            {
                return itemMstRecord.effectTime;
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
                return itemMstRecord.limitBreakCharacterMstId;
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
                return itemMstRecord.limitBreakCount;
            }
        }

        /// <summary>
        /// レアリティ
        /// </summary>
        public int Rarity
        {
            get
            {
                return itemMstRecord.rarity;
            }
        }

        /// <summary>
        /// 利用可能かフラグ
        /// </summary>
        public int CanUse
        {
            get
            {
                // The stored int flag is returned as is; callers compare it themselves.
                return itemMstRecord.canUse;
            }
        }

        public int IsDisplay
        {
            get
            {
                return itemMstRecord.isDisplay;
            }
        }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Priority
        {
            get
            {
                return itemMstRecord.priority;
            }
        }

        /// <summary>
        /// 保持可能最大数（0で無限）
        /// </summary>
        public int MaxNum
        {
            get
            {
                return itemMstRecord.maxNum;
            }
        }

        public DateTime StartTime
        {
            get
            {
                // Feeds IsValid together with EndTime.
                return itemMstRecord.startTime;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return itemMstRecord.endTime;
            }
        }

        public string TransitionSceneName
        {
            get
            {
                return itemMstRecord.transitionSceneName;
            }
        }

        public string AssetBundleName
        {
            get
            {
                return itemMstRecord.assetBundleName;
            }
        }

        public string ResourceName
        {
            get
            {
                return itemMstRecord.resourceName;
            }
        }

        public DateTime CreatedTime
        {
            get
            {
                return itemMstRecord.createdTime;
            }
        }

        /// <summary>
        /// アルカナアイテムか判定する
        /// BM
        /// </summary>
        /// <returns></returns>
        public bool IsArcanaItem()
        {
            // Derived only from Type: any item whose Type is CharacterLimitBreak counts, whatever
            // its limit-break fields hold.
            return this.Type == ItemType.CharacterLimitBreak;
        }

        /// <summary>
        /// 期間が適切かどうかを返す
        /// </summary>
        public bool IsValid()
        {
            // The same check as ItemModel.IsValid: the start and end times go to
            // DateUtil.AreBothDatesValid and its result is returned as is.
            return DateUtil.AreBothDatesValid( StartTime, EndTime );
        }
    }
}
