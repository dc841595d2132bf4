using Alice.Data.CardMerge;

namespace Alice.Model.Config
{
    /// <summary>
    /// Read-only view over one rarity entry; the value is kept by reference.
    /// </summary>
    public class CardRarityConfigModel
    {
        private CardRarityValue cardRarityValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alice.Model.Config.CardRarityConfigModel"/> class.
        /// </summary>
        /// <param name="cardRarityValue">Card rarity value.</param>
        public CardRarityConfigModel(CardRarityValue cardRarityValue)
        {
            this.cardRarityValue = cardRarityValue;
        }

        /// <summary>
        /// ラベル.
        /// </summary>
        /// <value>ラベル.</value>
        public string Label
        {
            get { return this.cardRarityValue.label; }
        }

        /// <summary>
        /// 簡易ラベル.
        /// </summary>
        /// <value>簡易ラベル.</value>
        public string LabelSimple
        {
            get { return this.cardRarityValue.labelSimple; }
        }

        /// <summary>
        /// 係数.
        /// </summary>
        /// <value>係数.</value>
        public int Coefficient
        {
            // Copied as an int from the stored value.
            get { return this.cardRarityValue.coefficient; }
        }

        /// <summary>
        /// 合成ベース価格.
        /// </summary>
        /// <value>合成ベース価格.</value>
        public int MergeBasePrice
        {
            get { return this.cardRarityValue.mergeBasePrice; }
        }

        /// <summary>
        /// 合成アップ価格.
        /// </summary>
        /// <value>合成アップ価格.</value>
        public int MergeUpPrice
        {
            get { return this.cardRarityValue.mergeUpPrice; }
        }

        /// <summary>
        /// 進化価格.
        /// </summary>
        /// <value>進化価格.</value>
        public int EvolPrice
        {
            get { return this.cardRarityValue.evolPrice; }
        }
    }
}
