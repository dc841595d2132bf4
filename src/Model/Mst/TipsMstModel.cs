/*
 * Wraps a tips master record read-only and exposes its fields as properties. The record's integer
 * type field is decoded into a list of display destinations: each set bit selects one TipsType
 * value, and bit position equals the enum's ordinal.
 */
using System.Collections.Generic;

using Aries.Common;

using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    public class TipsMstModel
    {
        /// <summary>
        /// Every property reads this record on each access, and nothing is cached, so changes to
        /// the record show through.
        /// </summary>
        private TipsMstRecord tipsMstRecord;

        public TipsMstModel(TipsMstRecord tipsMstRecord)
        {
            this.tipsMstRecord = tipsMstRecord;
        }

        /// <summary> ID </summary>
        public int TipsMstId
        {
            get { return this.tipsMstRecord.tipsMstId; }
        }

        /// <summary> タイトル </summary>
        public string Title
        {
            get { return this.tipsMstRecord.title; }
        }

        /// <summary> Tips </summary>
        public string Tips
        {
            get { return this.tipsMstRecord.tips; }
        }

        /// <summary> 表示種別 </summary>
        public List<TipsType> TypeList
        {
            get
            {
                var dispType = this.tipsMstRecord.type;
                // A new list is built on every get, so callers may modify it freely.
                var typeList = new List<TipsType>();
                var type = TipsType.Quest;

                // 種別毎にビットフラグ表記
                while (dispType > 0)
                {
                    // The lowest bit decides whether the current type is added. For type 5 (binary
                    // 101), Quest is added, Gvg is skipped and Character is added, giving [Quest,
                    // Character]. A value of zero or less never enters the loop and yields an
                    // empty list.
                    if (dispType % 2 > 0)
                    {
                        typeList.Add(type);
                    }

                    // Type advances together with the shift, so bit n maps to ordinal n. Bit 3 and
                    // above give enum values with no named member; for example, 8 yields
                    // (TipsType)3.
                    type += 1;
                    dispType >>= 1;
                }
                return typeList;
            }
        }

        /// <summary> 出現率 </summary>
        public int Rate
        {
            get { return this.tipsMstRecord.rate; }
        }

        /// <summary> キャラMST ID </summary>
        public int CharacterMstId
        {
            get { return this.tipsMstRecord.characterMstId; }
        }

        /// <summary> AKBMST ID </summary>
        public int PridelorMemberMstId
        {
            get { return this.tipsMstRecord.akbMemberMstId; }
        }

        /// <summary> リソース名 </summary>
        public string ResourceName
        {
            get { return this.tipsMstRecord.resourceName; }
        }

        /// <summary> アセットバンドル名 </summary>
        public string AssetBundleName
        {
            get { return this.tipsMstRecord.assetBundleName; }
        }

        /// <summary>
        /// 表示先種別
        /// </summary>
        public enum TipsType
        {
            /// <summary>
            /// These ordinals are the bit positions read by TypeList, so reordering the members
            /// changes how stored type values decode.
            /// </summary>
            Quest = 0,              // クエスト中
            Gvg,                    // GVG中
            Character               // キャラ強化中
        }
    }
}
