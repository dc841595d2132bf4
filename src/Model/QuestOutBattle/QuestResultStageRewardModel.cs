/*
 * Wraps one stage reward record with the reward model that supplies its icon, and exposes the
 * record's type, id and count along with whether the icon has loaded.
 */
using Alice.AssetBundle.Card;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Character;
using Aries.Common;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultStageRewardModel
    {
        /// <summary>
        /// Type, ObjectId and Num read from this record directly, so they throw if it is null.
        /// </summary>
        StageRewardRecord stageRewardRecord;

        public QuestResultStageRewardModel(StageRewardRecord stageRewardRecord, QuestBaseRewardModel questRewardModel)
        {
            this.stageRewardRecord = stageRewardRecord;
            QuestRewardModel = questRewardModel;
        }

        public QuestBaseRewardModel QuestRewardModel
        {
            get;
            private set;
        }

        public global::Alice.Config.ObjectType Type
        {
            get
            {
                return (global::Alice.Config.ObjectType)stageRewardRecord.objectType;
            }
        }

        public int ObjectId
        {
            get
            {
                return stageRewardRecord.objectId;
            }
        }

        public int Num
        {
            get
            {
                return stageRewardRecord.num;
            }
        }

        public bool Exists
        {
            get
            {
                // False only for a model built directly with a null record; the factory puts an
                // empty record in place of null input.
                return stageRewardRecord != null;
            }
        }

        public bool IsCharacter
        {
            get
            {
                return (Type == global::Alice.Config.ObjectType.Character);
            }
        }

        public bool IsReadySprite
        {
            get
            {
                // With no record there is no icon to wait for, so it counts as ready; otherwise
                // the reward model decides.
                if (!Exists)
                {
                    return true;
                }
                return QuestRewardModel.IsReadySprite;
            }
        }
    }
}
