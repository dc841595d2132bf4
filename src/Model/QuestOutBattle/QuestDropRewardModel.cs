/*
 * Pairs a drop reward record with the reward display model chosen for it, exposing the record's
 * type, id, count and rarity as stored integers.
 */
using Alice.Config;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using RenvaNix;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestDropRewardModel
    {
        private DropRewardListRecord dropRewardListRecord;

        public QuestDropRewardModel(DropRewardListRecord dropRewardListRecord, QuestBaseRewardModel questBaseRewardModel)
        {
            this.dropRewardListRecord = dropRewardListRecord;
            // May be null: the factory leaves it unset for a missing record or for an object type
            // it does not handle.
            this.QuestRewardModel = questBaseRewardModel;
        }

        /// <summary>
        /// CardModel, Or ItemModel
        /// </summary>
        public QuestBaseRewardModel QuestRewardModel { get; private set; }

        public int ObjectType
        {
            get
            {
                // Kept as a raw int here, while the factory casts it to ObjectType when choosing
                // the reward model.
                return this.dropRewardListRecord.objectType;
            }
        }

        public int ObjectId
        {
            get
            {
                return this.dropRewardListRecord.objectId;
            }
        }

        public int Num
        {
            get
            {
                return this.dropRewardListRecord.num;
            }
        }

        public int Rarity
        {
            get
            {
                return this.dropRewardListRecord.rarity;
            }
        }
    }
}
