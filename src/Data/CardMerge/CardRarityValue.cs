using System;
using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
    /// <summary>
    /// カード/スキルレアリティ(基本データ)
    /// </summary>
    [Serializable]
    public class CardRarityValue : StoredValueBase
    {
        /// <summary>
        /// ラベル
        /// </summary>
        public string label;

        /// <summary>
        /// ラベル(簡易版)
        /// </summary>
        public string labelSimple;

        /// <summary>
        /// 成長倍率
        /// </summary>
        public int coefficient;

        /// <summary>
        /// カード合成，スキル合成魔石超過分加算
        /// </summary>
        public int mergeBasePrice;

        /// <summary>
        /// カード合成，スキル合成魔石未達時係数
        /// </summary>
        public int mergeUpPrice;

        /// <summary>
        /// 進化素材の魔石価格
        /// </summary>
        public int evolPrice;
    }
}
