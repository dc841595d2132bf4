/*
 * Defines a read-only model over an attention data record that exposes two flags, plus a singleton
 * factory that wraps a record in it. Neither checks for null, so a null record makes both getters
 * throw.
 */
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestAttentionDataModel
    {
        private QuestAttentionDataRecord questAttentionDataRecord;
        /// <summary>
        /// Stores the record as given; unlike the movie model, no empty record is substituted here.
        /// </summary>
        public QuestAttentionDataModel(QuestAttentionDataRecord questAttentionDataRecord)
        {
            this.questAttentionDataRecord = questAttentionDataRecord;
        }

        public bool IsUnitQuest
        {
            get
            {
                return questAttentionDataRecord.isUnitQuest;
            }
        }

        public bool IsEventGuerrillaQuest
        {
            get
            {
                return questAttentionDataRecord.isEventGuerrillaQuest;
            }
        }
    }

    public class QuestAttentionDataModelFactory : AriesSingleton<QuestAttentionDataModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestAttentionDataModel Create(QuestAttentionDataRecord questAttentionDataRecord)
        {
            // Passes the record straight to the constructor.
            QuestAttentionDataModel questAttentionDataModel = new QuestAttentionDataModel(questAttentionDataRecord);
            return questAttentionDataModel;
        }
    }
}
