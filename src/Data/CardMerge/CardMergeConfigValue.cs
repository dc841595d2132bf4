using System;


using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
    /// <summary>
    /// Card mergeデータを扱うクラス
    /// </summary>
    [Serializable]
    public class CardMergeConfigValue : StoredValueBase
    {
        /// <summary> 同属性.</summary>
        public float sameAttr;
        /// <summary> 同名モンスター.</summary>
        public float sameName;
        /// <summary> 限界突破ボーナス.</summary>
        public float limitBreakBonus;
        /// <summary> 進化ボーナス.</summary>
        public float evolBonus;
        /// <summary> コレクトの最大レアリティ.</summary>
        public int copllectMaxRarity;
        /// <summary> 大成功発生ボーナス.</summary>
        public float greatSuccessBonus;
        /// <summary> 大成功発生率(%).</summary>
        public int greatSuccessBonusRate;

    }
}
