/*
 * Read-only view over a QuestAreaCharacterPercentRecord that gives per-character stage and mission
 * totals and percentages. Each property reads the wrapped record on access and never changes it.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{


    /// <summary>
    ///     クエストの種別でのステージ数とミッション数のクリア率のModel class
    /// </summary>
    [Dump]
    public class QuestAreaCharacterPercentModel
    {
        private QuestAreaCharacterPercentRecord questAreaCharacterPercentRecord;

        /// <summary>
        /// Wraps a freshly created record so the getters work without data, returning whatever
        /// defaults the record type gives its fields.
        /// </summary>
        public QuestAreaCharacterPercentModel()
        {
            questAreaCharacterPercentRecord = new QuestAreaCharacterPercentRecord();
        }

        /// <summary>
        /// Keeps the passed record by reference with no null check, so a null record makes every
        /// getter throw.
        /// </summary>
        public QuestAreaCharacterPercentModel(QuestAreaCharacterPercentRecord questAreaCharacterPercentRecord)
        {
            this.questAreaCharacterPercentRecord = questAreaCharacterPercentRecord;
        }

        /// <summary>
        ///     キャラ固有ID
        /// </summary>
        public int CharacterUniqueId
        {
            get { return questAreaCharacterPercentRecord.characterUniqueId; }
        }

        /// <summary>
        ///     エリアの総数
        /// </summary>
        public int AreaTotal
        {
            get { return questAreaCharacterPercentRecord.stageTotal; }
        }

        /// <summary>
        ///     エリアのクリアーフラグ
        /// </summary>
        /// <value>
        ///     <c>true</c> クリアー; そうでない場合は、 <c>false</c>.
        /// </value>
        public bool AreaClear
        {
            // True as soon as stageClear is at least 1, not only when it equals the total: a
            // record with 1 of 10 cleared reports true.
            get { return questAreaCharacterPercentRecord.stageClear > 0; }
        }

        /// <summary>
        ///     エリアの達成率
        /// </summary>
        public int AreaPercent
        {
            get { return questAreaCharacterPercentRecord.stagePercent; }
        }

        /// <summary>
        ///     ミッションの総数
        /// </summary>
        public int MissionTotal
        {
            get { return questAreaCharacterPercentRecord.missionTotal; }
        }

        /// <summary>
        ///     ミッションのクリアーフラグ
        /// </summary>
        /// <value>
        ///     <c>true</c> クリアー; そうでない場合は、 <c>false</c>.
        /// </value>
        public bool MissionClear
        {
            // Same rule as AreaClear, applied to missionClear: any value above zero counts as
            // cleared.
            get { return questAreaCharacterPercentRecord.missionClear > 0; }
        }

        /// <summary>
        ///     ミッションの達成率
        /// </summary>
        public int MissionPercent
        {
            get { return questAreaCharacterPercentRecord.missionPercent; }
        }
    }
}
