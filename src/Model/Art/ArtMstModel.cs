/*
 * Wraps one ArtMstRecord in read-only properties that each read a field straight from it, with no
 * conversion or caching. The wrapped record can be null; ArtMstModelRepository.GetByArtId produces
 * this when no id matches. isMstExist is the only member that tolerates a null record, so check it
 * before any other property, which would otherwise throw a NullReferenceException.
 */
using Alice.Data.Mst;

namespace Alice.Model.Art
{
    public class ArtMstModel
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every value reflects whatever the
        /// record currently holds.
        /// </summary>
        private readonly ArtMstRecord artMstRecord;


        public ArtMstModel(ArtMstRecord artMstRecord)
        {
            this.artMstRecord = artMstRecord;
        }

        /// <summary>
        /// True only when a record was supplied; the other getters dereference the record without a
        /// check.
        /// </summary>
        public bool isMstExist
        {
            get { return artMstRecord != null; }
        }

        /// <summary>
        ///  マスタのデータ
        ///  カード自体のマスターデータはCardMstでいう所の　モンスターIDのみ
        /// </summary>
        public int ArtMstId
        {
            get { return this.artMstRecord.artMstId; }
        }

        public int ArtUniqueId
        {
            get { return this.artMstRecord.artUniqueId; }
        }

        public int JobMstId
        {
            get { return this.artMstRecord.jobMstId; }
        }

        public int Rarity
        {
            get { return this.artMstRecord.rarity; }
        }

        public string Name
        {
            get { return this.artMstRecord.name;}
        }

        public int Level
        {
            get { return this.artMstRecord.level; }
        }

        /// <summary>
        ///  戦闘不能判定が来たら発動するスキルのLv　※レベルアップしてもLvは上がらない
        /// </summary>
        public int LearnLevel
        {
            get { return this.artMstRecord.learnLevel; }
        }

        public int RangeType
        {
            get { return this.artMstRecord.rangeType; }
        }

        /// <summary>
        /// ArtMstModelRepository.GetGodTypeByArtId parses this string as an integer, so it must be
        /// an integer string for that lookup to return non-zero.
        /// </summary>
        public string ResourceName
        {
            get { return this.artMstRecord.resourceName; }
        }

        public string AssetbundleName
        {
            get { return this.artMstRecord.assetbundleName; }
        }

        public string Description
        {
            get { return this.artMstRecord.description; }
        }

        public string LevelUpDescription
        {
            get { return this.artMstRecord.levelUpDescription; }
        }

        public int LeadTime
        {
            get { return this.artMstRecord.leadTime; }
        }

        public int Duration
        {
            get { return this.artMstRecord.duration; }
        }

        /// <summary>
        /// Returned as the record's raw int, not converted to a bool.
        /// </summary>
        public int IsGvg
        {
            get { return this.artMstRecord.isGvg; }
        }

        public int Sp
        {
            get { return this.artMstRecord.sp; }
        }

        public int BonusType
        {
            get { return this.artMstRecord.bonusType; }
        }

        public int BonusValue
        {
            get { return this.artMstRecord.bonusValue; }
        }

        public int DurationEffectType
        {
            get { return this.artMstRecord.durationEffectType; }
        }

        public int DurationEffectAttribute
        {
            get { return this.artMstRecord.durationEffectAttribute; }
        }

        public int DurationEffectValue
        {
            get { return this.artMstRecord.durationEffectValue; }
        }

        public int Kind
        {
            get { return this.artMstRecord.kind; }
        }

        /// <summary>
        /// Kind, KindDetail, Attribute and ModeType are all passed through as raw ints with no
        /// range check.
        /// </summary>
        public int KindDetail
        {
            get { return this.artMstRecord.kindDetail; }
        }

        public int Attribute {
            get { return this.artMstRecord.attribute; }
        }

        public int ModeType
        {
            get { return this.artMstRecord.modeType; }
        }


    }
}
