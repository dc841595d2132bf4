using Bbl.Data;

namespace Alice.Data.Card
{
    //卡片列表儲存的資料表
    public class CardListExtensionRecord : IModel
    {

        /// <summary>
        /// Key of the stored row, built as page type * 10 + collection object type, so one row
        /// exists per page and category pair.
        /// </summary>
        public int cardListExtensionMstId { get; set; } = 0;

        /// <summary>
        /// Plain ints rather than enums so the local database stores them directly; the model casts
        /// cardNumberViewType back to its enum.
        /// </summary>
        public int sortingType { get; set; } = 0;
        public int sortingOrderType { get; set; } = 0;
        public int refineCardType { get; set; } = 0;
        public int cardNumberViewType { get; set; } = 0;

        /// <summary>
        /// Each filter flag maps one-to-one to a dictionary entry in CardListExtensionModel;
        /// renaming one means updating both the constructor copy and the repository save.
        /// </summary>
        public bool @isFire { get; set; } = false;
        public bool @isWater { get; set; } = false;
        public bool @isWind { get; set; } = false;

        public bool @isInstrument { get; set; } = false;
        public bool @isGrimoire { get; set; } = false;
        public bool @isTalisman { get; set; } = false;
        public bool @isStick { get; set; } = false;
        public bool @isSword { get; set; } = false;
        public bool @isHammer { get; set; } = false;
        public bool @isGun { get; set; } = false;
        public bool @isSpear { get; set; } = false;

        public bool @isHead { get; set; } = false;
        public bool @isBreast { get; set; } = false;
        public bool @isFoot { get; set; } = false;
        public bool @isArm { get; set; } = false;

        public bool @isC { get; set; } = false;
        public bool @isB { get; set; } = false;
        public bool @isA { get; set; } = false;
        public bool @isS { get; set; } = false;
        public bool @isSS { get; set; } = false;
        public bool @isL { get; set; } = false;

        public bool @isLock { get; set; } = false;
        public bool @isUnLock { get; set; } = false;

        /// <summary>
        /// Repeats the property initialisers, so a record made here has every filter off and every
        /// number zero.
        /// </summary>
        public CardListExtensionRecord()
        {
            this.cardListExtensionMstId = 0;

            this.sortingType = 0;
            this.sortingOrderType = 0;
            this.refineCardType = 0;
            this.cardNumberViewType = 0;

            this.isFire = false;
            this.isWater = false;
            this.isWind = false;

            this.isInstrument = false;
            this.isGrimoire = false;
            this.isTalisman = false;
            this.isStick = false;
            this.isSword = false;
            this.isHammer = false;
            this.isGun = false;
            this.isSpear = false;

            this.isHead = false;
            this.isBreast = false;
            this.isFoot = false;
            this.isArm = false;

            this.isC = false;
            this.isB = false;
            this.isA = false;
            this.isS = false;
            this.isSS = false;
            this.isL = false;

            this.isLock = false;
            this.isUnLock = false;
        }
    }
}
