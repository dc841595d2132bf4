/*
 * Read-only view over a QuestAreaPercentRecord for the quest area screen, covering identifiers,
 * stage and mission counts and percentages, campaign data and the area's status. The status is
 * stored as an int in the record and cast to QuestAreaStatus. IsClear and ExistsClearStage are
 * derived from it each time they are read.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    ///     クエストエリア画面のModel
    /// </summary>
    [Dump]
    public class QuestAreaDataModel
    {
        private QuestAreaPercentRecord questAreaPercentRecord;

        /// <summary>
        /// A placeholder area gets status Disable, so IsClear and ExistsClearStage both report
        /// false for it. Its other fields keep the record type's defaults.
        /// </summary>
        public QuestAreaDataModel()
        {
            questAreaPercentRecord = new QuestAreaPercentRecord();
            questAreaPercentRecord.areaStatus = (int)QuestAreaStatus.Disable;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QuestAreaDataModel" /> class.
        /// </summary>
        /// <param name="questAreaPercentRecord">The quest area percent record.</param>
        public QuestAreaDataModel(QuestAreaPercentRecord questAreaPercentRecord)
        {
            // Keeps the record by reference without a null check, so a null record makes every
            // getter throw.
            this.questAreaPercentRecord = questAreaPercentRecord;
        }

        /// <summary>
        ///     キャラ固有ID
        /// </summary>
        public int CharacterUniqueId
        {
            get { return questAreaPercentRecord.characterUniqueId; }
        }

        /// <summary>
        ///     キャラ所持順
        /// </summary>
        public int CharacterOrderNo
        {
            get { return questAreaPercentRecord.characterOrderNo; }
        }

        /// <summary>
        ///     エリアの種別
        /// </summary>
        public int QuestAreaType
        {
            get { return questAreaPercentRecord.questAreaType; }
        }

        /// <summary>
        ///     エリアの番号
        /// </summary>
        public int QuestAreaNo
        {
            get { return questAreaPercentRecord.questAreaNo; }
        }

        /// <summary>
        ///     エリアのマスターID
        /// </summary>
        public int QuestAreaMstId
        {
            get { return questAreaPercentRecord.questAreaMstId; }
        }

        /// <summary>
        ///     エリアの総数
        /// </summary>
        public int StageTotal
        {
            get { return questAreaPercentRecord.stageTotal; }
        }

        /// <summary>
        ///     エリアのクリア数
        /// </summary>
        public int StageClear
        {
            get { return questAreaPercentRecord.stageClear; }
        }

        /// <summary>
        ///     エリアの達成率
        /// </summary>
        public int StagePercent
        {
            get { return questAreaPercentRecord.stagePercent; }
        }

        /// <summary>
        ///     ミッションの総数
        /// </summary>
        public int MissionTotal
        {
            get { return questAreaPercentRecord.missionTotal; }
        }

        /// <summary>
        ///     ミッションのクリア数
        /// </summary>
        public int MissionClear
        {
            get { return questAreaPercentRecord.missionClear; }
        }

        /// <summary>
        ///     ミッションの達成率
        /// </summary>
        public int MissionPercent
        {
            get { return questAreaPercentRecord.missionPercent; }
        }

        /// <summary> キャンペーン中かどうか </summary>
        public bool IsCampaign
        {
            get { return questAreaPercentRecord.isCampaign; }
        }

        /// <summary>
        /// クエストキャンペーンのマスターID
        /// </summary>
        public int QuestCampaignMstId
        {
            get { return questAreaPercentRecord.questCampaignMstId; }
        }

        /// <summary>
        ///     ステータス
        /// </summary>
        public QuestAreaStatus AreaStatus
        {
            // The cast does not validate the int. A value with no named QuestAreaStatus member
            // passes through and then matches none of the comparisons below, so IsClear and
            // ExistsClearStage both return false.
            get { return (QuestAreaStatus) questAreaPercentRecord.areaStatus; }
        }

        /// <summary>
        /// クリアしている状態かどうかを返却します
        /// </summary>
        public bool IsClear
        {
            // Clear and Complete both count as cleared. Any other status, including None and
            // Disable, does not.
            get { return AreaStatus == QuestAreaStatus.Clear || 
                         AreaStatus == QuestAreaStatus.Complete;}
        }

        /// <summary>
        /// クリアしているステージが存在するかどうかを返却します
        /// </summary>
        public bool ExistsClearStage
        {
            // Also true when the status is None. An area therefore reports a cleared stage either
            // when it is cleared itself or when its status is None, while Disable and other
            // statuses give false.
            get { return IsClear || AreaStatus == QuestAreaStatus.None; }
        }
    }
}
