/*
 * Builds area models from area-group masters and the player's area data. For each area it fetches
 * the matching map, area and campaign masters. CreateList yields one model per group master in the
 * same order, pairing each with the data entry that shares its character order and area number.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaModelFactory : AriesSingleton<QuestAreaModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestAreaModel Create(
            QuestAreaDataModel questAreaDataModel,
            AliceQuestAreaGroupMstModel aliceQuestAreaGroupMstModel,
            int lastPlayAreaMstId)
        {
            if (questAreaDataModel == null)
            {
                // An empty data model stands in for an area with no player data, so the campaign
                // lookup and the model below always get a data object.
                questAreaDataModel = new QuestAreaDataModel();
            }

            // These repository results are passed on as is; a missing area master later makes
            // IsComingSoon true.
            AliceQuestMapMstModel aliceQuestMapMstModel =
                AliceQuestMapMstModelRepository.Instance.GetByQuestMapMstId(aliceQuestAreaGroupMstModel.QuestMapMstId);

            AliceQuestAreaMstModel aliceQuestAreaMstModel =
                AliceQuestAreaMstModelRepository.Instance.GetByQuestAreaMstId(aliceQuestAreaGroupMstModel.QuestAreaMstId);

            // Uses the campaign id carried by the data model; for an area with no play data, this
            // is the id a freshly constructed data model holds.
            QuestCampaignMstModel questCampaignMstModel =
                QuestCampaignMstModelRepository.Instance.GetByQuestCampaignMstId(questAreaDataModel.QuestCampaignMstId);

            QuestAreaModel questAreaModel =
                    new QuestAreaModel(
                        questAreaDataModel,
                        aliceQuestMapMstModel,
                        aliceQuestAreaGroupMstModel,
                        aliceQuestAreaMstModel,
                        questCampaignMstModel,
                        lastPlayAreaMstId);

            return questAreaModel;
        }

        public List<QuestAreaModel> CreateList(
            int lastPlayAreaMstId,
            List<AliceQuestAreaGroupMstModel> aliceQuestAreaGroupMstModelList,
            List<QuestAreaDataModel> questAreaDataModelList)
        {
            List<QuestAreaModel> questAreaModelList = new List<QuestAreaModel>();

            foreach (AliceQuestAreaGroupMstModel aliceQuestAreaGroupMstModel in aliceQuestAreaGroupMstModelList)
            {
                //questAreaDataModelの中から対象のデータをピックアップ
                QuestAreaDataModel questAreaDataModel = questAreaDataModelList.Where((QuestAreaDataModel model) =>
                    (model.CharacterOrderNo == aliceQuestAreaGroupMstModel.CharacterOrderNo && model.QuestAreaNo == aliceQuestAreaGroupMstModel.QuestAreaNo)).FirstOrDefault();

                questAreaModelList.Add(Create(questAreaDataModel, aliceQuestAreaGroupMstModel, lastPlayAreaMstId));
            }

            return questAreaModelList;
        }
    }
}
