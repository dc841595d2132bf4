using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using Alice.Data.Mst;
using RenvaNix.Core.Local;

namespace Alice.Model.Card
{
    /// <summary>
    /// カード進化マスタ
    /// </summary>
    public class CardEvolutionMstModel
    {
        /// <summary>
        /// Every property reads straight through to this record, so a model built from a null
        /// record throws on its first property access.
        /// </summary>
        CardEvolutionMstRecord cardEvolutionMstRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardEvolutionMstRecord"></param>
        public CardEvolutionMstModel(CardEvolutionMstRecord cardEvolutionMstRecord)
        {
            this.cardEvolutionMstRecord = cardEvolutionMstRecord;
        }
        
        /// <summary>
        /// カード進化マスタid
        /// </summary>
        public int CardEvolutionMstId
        {
            get
            {
                // Read-only view of the record; the model offers no way to change it.
                return cardEvolutionMstRecord.cardEvolutionMstId;
            }
        }

        /// <summary>
        /// カードマスタid
        /// </summary>
        public int CardMstId {
            get {
                return cardEvolutionMstRecord.cardMstId;
            }
        }

        /// <summary>
        /// 進化対象カードマスタid
        /// </summary>
        public int EvolvedCardMstId {
            get {
                // Card ID the source card becomes after evolving; CardMstId is the card before
                // evolving.
                return cardEvolutionMstRecord.evolvedCardMstId;
            }
        }
        /// <summary>
        /// 必要コイン
        /// </summary>
        public int Money {
            get {
                return cardEvolutionMstRecord.money;
            }
        }

        /// <summary>
        /// 必要素材1
        /// </summary>
        public int ItemMstId1 {
            get {
                // Materials come in five fixed ID/count slots. Each ItemMstIdN goes with
                // ItemMstNumN of the same number.
                return cardEvolutionMstRecord.itemMstId1;
            }
        }

        /// <summary>
        /// 必要素材1
        /// </summary>
        public int ItemMstNum1 {
            get {
                // Quantity needed of the material in ItemMstId1.
                return cardEvolutionMstRecord.itemMstNum1;
            }
        }
        /// <summary>
        /// 必要素材2
        /// </summary>
        public int ItemMstId2 {
            get {
                return cardEvolutionMstRecord.itemMstId2;
            }
        }
        /// <summary>
        /// 必要素材2
        /// </summary>
        public int ItemMstNum2 {
            get {
                return cardEvolutionMstRecord.itemMstNum2;
            }
        }
        /// <summary>
        /// 必要素材3
        /// </summary>
        public int ItemMstId3 {
            get {
                return cardEvolutionMstRecord.itemMstId3;
            }
        }
        /// <summary>
        /// 必要素材3
        /// </summary>
        public int ItemMstNum3 {
            get {
                return cardEvolutionMstRecord.itemMstNum3;
            }
        }
        /// <summary>
        /// 必要素材4
        /// </summary>
        public int ItemMstId4 {
            get {
                return cardEvolutionMstRecord.itemMstId4;
            }
        }
        /// <summary>
        /// 必要素材4
        /// </summary>
        public int ItemMstNum4 {
            get {
                return cardEvolutionMstRecord.itemMstNum4;
            }
        }
        /// <summary>
        /// 必要素材5
        /// </summary>
        public int ItemMstId5 {
            get {
                return cardEvolutionMstRecord.itemMstId5;
            }
        }
        /// <summary>
        /// 必要素材5
        /// </summary>
        public int ItemMstNum5 {
            get {
                return cardEvolutionMstRecord.itemMstNum5;
            }
        }
    }

    /// <summary>
    /// カード進化マスタのモデルのファクトリ
    /// </summary>
    public class CardEvolutionMstModelFactory : AriesSingleton<CardEvolutionMstModelFactory>
    {
        /// <summary>
        /// 作成
        /// </summary>
        public CardEvolutionMstModel Create(CardEvolutionMstRecord cardEvolutionMstRecord)
        {
            return new CardEvolutionMstModel(cardEvolutionMstRecord);
        }
    }

    /// <summary>
    /// カード進化のモデルのリポジトリ
    /// </summary>
    public class CardEvolutionMstModelRepository : AriesSingleton<CardEvolutionMstModelRepository>
    {
        #region Record -> Model

        /// <summary>
        /// すべて取得
        /// </summary>
        public IEnumerable<CardEvolutionMstModel> GetAll()
        {
            // Deferred: a new model is created on every enumeration of the result.
            var records = AriesSingleton<Rdb>.Instance.GetDataSync<CardEvolutionMstRecord>(null);
            return records.Select(cardEvolutionMstRecord => AriesSingleton<CardEvolutionMstModelFactory>.Instance.Create(cardEvolutionMstRecord));
        }

        /// <summary>
        /// カードマスタIdから
        /// </summary>
        public CardEvolutionMstModel GetByCardMstId(int cardMstId)
        {
            // Loads all records and then picks the first match in memory. When none matches, Find
            // returns null and this method returns null. If a card has several evolution
            // rows, only the first one is returned.
            var cardEvolutionMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CardEvolutionMstRecord>(null).Find(record => record.cardMstId == cardMstId);
            if (cardEvolutionMstRecord == null)
            {
                return null;
            }
            return AriesSingleton<CardEvolutionMstModelFactory>.Instance.Create(cardEvolutionMstRecord);
        }

        #endregion Record -> Model

        #region デバッグ

        /// <summary>
        /// 全てのカード進化マスタレコードを削除
        /// </summary>
        public void DebugDeleteCardEvolutionMstRecord()
        {
            AriesSingleton<Rdb>.Instance.DeleteAll<CardEvolutionMstRecord>();
        }

        #endregion デバッグ
    }
}
