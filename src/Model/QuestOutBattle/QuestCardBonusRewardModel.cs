/*
 * Gives a read-only view over one card bonus reward record, exposed through the drop reward
 * interface, where each property returns a record field and the object type is cast to ObjectType.
 */
using System;
using Alice.Config;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using RenvaNix;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// QuestCardBonusRewardModel
    /// </summary>
    [Dump]
    public class QuestCardBonusRewardModel : IQuestDropRewardModel
    {
        /// <summary>
        /// Stored as given; a null record makes every getter throw.
        /// </summary>
        private QuestCardBonusRewardRecord questCardBonusRewardRecord;

        public QuestCardBonusRewardModel(QuestCardBonusRewardRecord questCardBonusRewardRecord)
        {
            this.questCardBonusRewardRecord = questCardBonusRewardRecord;
        }

        /// <summary>
        /// Card/Item
        /// </summary>
        public ObjectType Type
        {
            get
            {
                // This is a plain cast, so a stored number with no matching ObjectType member
                // still casts without error.
                return (ObjectType)questCardBonusRewardRecord.objectType;
            }
        }

        public int ObjectId
        {
            get
            {
                return questCardBonusRewardRecord.objectId;
            }
        }

        public int Num
        {
            get
            {
                return questCardBonusRewardRecord.num;
            }
        }

        public int TreasureBoxType
        {
            get
            {
                // The names differ: this property returns the record's treasure image type field.
                return questCardBonusRewardRecord.treasureImageType;
            }
        }

        public bool isNew
        {
            get
            {
                // Returned as stored; the lowercase property name is part of what callers use.
                return questCardBonusRewardRecord.isNew;
            }
        }
    }
}
