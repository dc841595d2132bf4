/*
 * Wraps the record for the next stamp reward and exposes its fields read-only, with ObjectType
 * cast from the stored int. The field starts as a freshly constructed record, and the constructor
 * replaces it only when given a non-null one. A model built from null therefore returns whatever a
 * new record holds instead of throwing.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    [DumpAttribute]
    public class StampNextRewardModel
    {
        private Data.QuestOutBattle.StampNextRewardRecord stampNextRewardRecord = new Data.QuestOutBattle.StampNextRewardRecord();

        public StampNextRewardModel(Data.QuestOutBattle.StampNextRewardRecord stampNextRewardRecord)
        {
            if (stampNextRewardRecord != null) this.stampNextRewardRecord = stampNextRewardRecord;
        }

        public int QuestStageRewardMstId
        {
            get { return stampNextRewardRecord.questStageRewardMstId; }
        }

        public ObjectType ObjectType
        {
            get { return (ObjectType)stampNextRewardRecord.objectType; }
        }

        public int ObjectId
        {
            get { return stampNextRewardRecord.objectId; }
        }

        public int Num
        {
            get { return stampNextRewardRecord.num; }
        }

        public int RemainCount
        {
            get { return stampNextRewardRecord.remainCount; }
        }

        public int Rarity
        {
            get { return stampNextRewardRecord.rarity; }
        }

        public bool PickupFlg
        {
            get { return stampNextRewardRecord.pickupFlg; }
        }
    }
}
