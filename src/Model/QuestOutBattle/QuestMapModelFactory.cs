/*
 * Builds QuestMapModel objects from map data models. For each map, Create looks up the master
 * model by QuestMapMstId through the AliceQuestMapMstModelRepository singleton. CreateList works
 * out the release-effect flag for each map and then calls Create, so each map's master model is
 * looked up twice.
 */
using Aries.Common;
using Mst = Alice.Data.Mst;
using System.Collections.Generic;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMapModelFactory : AriesSingleton<QuestMapModelFactory>
    {
        public QuestMapModel Create(QuestMapDataModel questMapDataModel, bool doReleaseEffect)
        {
            var questMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questMapDataModel.QuestMapMstId);
            return new QuestMapModel(questMapDataModel, questMapMstModel, doReleaseEffect);
        }

        /// <summary>
        /// The result keeps the input order, one model per data model, and an empty input gives an
        /// empty list.
        /// </summary>
        public List<QuestMapModel> CreateList(List<QuestMapDataModel> questMapDataModelList, QuestMapGroupType doReleaseEffectMapGroupType)
        {
            var questMapModelList = new List<QuestMapModel>();

            foreach (var questMapDataModel in questMapDataModelList)
            {
                var questMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questMapDataModel.QuestMapMstId);
                // Maps whose MapGroup matches the given group get true, and every other map gets
                // false; a list with no map in that group gets no effect at all.
                var doReleaseEffect = (questMapMstModel.MapGroup == doReleaseEffectMapGroupType) ? true : false;

                questMapModelList.Add(Create(questMapDataModel, doReleaseEffect));
            }

            return questMapModelList;
        }
    }
}
