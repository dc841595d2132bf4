/*
 * Wraps one stamp reward record and exposes its fields read-only, including whether the reward has
 * been obtained. It keeps the record exactly as passed, so a null record throws on any property
 * read.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    [DumpAttribute]
    public class StampRewardModel
    {
        private Data.QuestOutBattle.StampRewardRecord stampRewardRecord;

        public StampRewardModel(Data.QuestOutBattle.StampRewardRecord stampRewardRecord)
        {
            this.stampRewardRecord = stampRewardRecord;
        }

        public int QuestStageRewardMstId
        {
            get { return stampRewardRecord.questStageRewardMstId; }
        }

        public ObjectType ObjectType
        {
            // Casting an int to an enum does not check range, so a stored number with no
            // ObjectType member passes through as is.
            get { return (ObjectType)stampRewardRecord.objectType; }
        }

        public int ObjectId
        {
            get { return stampRewardRecord.objectId; }
        }

        public int Num
        {
            get { return stampRewardRecord.num; }
        }

        public int Rarity
        {
            get { return stampRewardRecord.rarity; }
        }

        public bool PickupFlg
        {
            get { return stampRewardRecord.pickupFlg; }
        }

        public bool GetStatus
        {
            get { return stampRewardRecord.getStatus; }
        }
    }
}
