/*
 * Combines one area's play data with its map, area-group, area and campaign master models. From
 * these it derives display values such as the button label, the coming-soon and campaign state,
 * and the ids of neighbouring areas. The neighbour lookups query the area-group repository each
 * time they are read, and IsNewRelese starts false and changes only through SetIsNewRelese.
 */
using Alice.Config;
using Alice.Model.Character;
using Alice.Model.QuestBattle;


namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaModel
    {
        /// <summary>
        /// Compared against the data model's area id to flag the last-played area.
        /// </summary>
        private int lastPlayAreaMstId;

        public QuestAreaModel(
            QuestAreaDataModel questAreaDataModel,
            AliceQuestMapMstModel aliceQuestMapMstModel,
            AliceQuestAreaGroupMstModel aliceQuestAreaGroupMstModel,
            AliceQuestAreaMstModel aliceQuestAreaMstModel,
            QuestCampaignMstModel questCampaignMstModel,
            int lastPlayAreaMstId)
        {
            QuestAreaDataModel = questAreaDataModel;
            AliceQuestMapMstModel = aliceQuestMapMstModel;

            AliceQuestAreaGroupMstModel = aliceQuestAreaGroupMstModel;
            AliceQuestAreaMstModel = aliceQuestAreaMstModel;
            QuestCampaignMstModel = questCampaignMstModel;

            this.lastPlayAreaMstId = lastPlayAreaMstId;
        }


        /// <summary>
        /// Dataモデル
        /// </summary>
        public QuestAreaDataModel QuestAreaDataModel { get; private set; }

        /// <summary>
        /// Dataモデル
        /// </summary>
        public AliceQuestMapMstModel AliceQuestMapMstModel { get; private set; }

        public AliceQuestAreaGroupMstModel AliceQuestAreaGroupMstModel { get; private set; }

        public AliceQuestAreaMstModel AliceQuestAreaMstModel { get; private set; }

        public QuestCampaignMstModel QuestCampaignMstModel { get; private set; }

        public bool IsNewRelese { get; private set; }

        public string ButtonText
        {
            get
            {
                // QuestAreaNo is treated as 1-based and must lie between 1 and the list length:
                // area number 3 reads index 2 of the short-name list.
                return string.Format("{0}", QuestOutBattleDefine.areaShortNameList[this.AliceQuestAreaGroupMstModel.QuestAreaNo - 1]);
            }
        }

        public bool IsCrossStory
        {
            get
            {
                return this.AliceQuestAreaGroupMstModel.QuestAreaType == QuestAreaType.CrossStory;
            }
        }

        public bool IsLastPlayArea
        {
            get
            {
                return this.QuestAreaDataModel.QuestAreaMstId == this.lastPlayAreaMstId;
            }
        }

        public bool IsComingSoon
        {
            get
            {
                // A missing area master counts as coming soon, and the null check comes first so a
                // null model is never dereferenced here.
                return this.AliceQuestAreaMstModel == null || this.AliceQuestAreaMstModel.IsComingSoon;
            }
        }

        public bool IsCampaign
        {
            get
            {
                // The && short-circuits, so the campaign model is read only when the play data
                // marks the area as a campaign.
                return QuestAreaDataModel.IsCampaign && QuestCampaignMstModel.Exists;
            }
        }

        public int PrevAreaMstId
        {
            get
            {
                // Looks up the group with the same map and character order and an area number one
                // lower, using 0 for no previous area. For example, area 1 asks for area 0 and
                // gets 0 when no such group exists.
                AliceQuestAreaGroupMstModel prevModel = AliceQuestAreaGroupMstModelRepository.Instance.GetByAreaData(this.AliceQuestAreaGroupMstModel.QuestMapMstId, this.AliceQuestAreaGroupMstModel.CharacterOrderNo, this.AliceQuestAreaGroupMstModel.QuestAreaNo - 1);
                return prevModel == null ? 0 : prevModel.QuestAreaMstId;
            }
        }

        public int NextAreaMstId
        {
            get
            {
                // Mirrors PrevAreaMstId with the area number plus one, giving 0 when no next group
                // exists.
                AliceQuestAreaGroupMstModel nextModel = AliceQuestAreaGroupMstModelRepository.Instance.GetByAreaData(this.AliceQuestAreaGroupMstModel.QuestMapMstId, this.AliceQuestAreaGroupMstModel.CharacterOrderNo, this.AliceQuestAreaGroupMstModel.QuestAreaNo + 1);
                return nextModel == null ? 0 : nextModel.QuestAreaMstId;
            }
        }

        public void SetIsNewRelese(bool isNewRelese)
        {
            this.IsNewRelese = isNewRelese;
        }
    }
}
