/*
 * Builds the list of Alice stage data models for one quest area and checks whether a single stage
 * is cleared, using tables in the local Rdb. GetModelListByQuestAreaMstId is a coroutine. It sends
 * the stage-list request and waits until the success handler has run. It then gives the caller
 * three things: the list rebuilt by GetByQuestAreaMstId, and the hard-mode flag and boost
 * character name from the response. GetByQuestAreaMstId joins each stage of the area with its
 * missions, campaign and entry-condition record before passing them to the data model factory.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Net.Http.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{


    /// <summary>
    ///     アリスステージ一覧取得アクセスを行うRepository
    /// </summary>
    public class QuestAliceStageDataModelRepository : AriesSingleton<QuestAliceStageDataModelRepository>
    {
        /// <summary>
        ///     アリスステージメニューのリストを取得
        /// </summary>
        /// <param name="questAreaMstId">クエストエリアのマスター管理ID</param>
        /// <param name="callback">（データモデル、ハードモードが選択できるかどうか、ブーストキャラクター名）</param>
        /// <param name="onError"></param>
        public IEnumerator GetModelListByQuestAreaMstId(int questAreaMstId,
            System.Action<List<QuestAliceStageDataModel>, bool, string> callback,
            System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var hasFinished = false;
            var list = GetByQuestAreaMstId(questAreaMstId);
            var canHardMode = false;
            var boostCharacterName = string.Empty;
            // The success handler rereads the local tables rather than reusing the list read
            // above, so the callback gets the table contents as they stand once the response has
            // arrived. Only this handler sets hasFinished. onError does not, so on failure the
            // wait below never ends and callback is not called.
            QuestOutBattleApi.GetAliceStageList(questAreaMstId, res =>
            {
                list = GetByQuestAreaMstId(questAreaMstId);
                canHardMode = res.isHardView;
                hasFinished = true;
                boostCharacterName = res.boostCharacterName;
            }, onError);
            yield return new WaitUntil(() => hasFinished);
            callback(list, canHardMode, boostCharacterName);
        }

        /// <summary>
        ///     アリスステージメニューのリストを取得
        /// </summary>
        /// <param name="questAreaMstId">クエストエリアのマスター管理ID</param>
        /// <returns>アリスステージメニューのリスト</returns>
        private List<QuestAliceStageDataModel> GetByQuestAreaMstId(int questAreaMstId)
        {
            var list = new List<QuestAliceStageDataModel>();
            var stageList = AriesSingleton<Rdb>.Instance.GetDataSync<StageListRecord>(null);
            var missionList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestMissionRecord>(null);
            var campaignList = AriesSingleton<Rdb>.Instance.GetDataSync<CampaignListRecord>(null);
            var inPossibleUnitQuestStageList = AriesSingleton<Rdb>.Instance.GetDataSync<InPossibleUnitQuestStageRecord>(null);
            // Stages keep the order of the stage table, and an area with no matching stage yields
            // an empty list. For each stage, every mission row with the same questStageMstId is
            // kept. Only the first campaign row and the first entry-condition row are used, and
            // either is null when no row matches.
            var questStageListOfArea = stageList.Where(stage => stage.questAreaMstId == questAreaMstId).ToList();
            foreach (var stageListRecord in questStageListOfArea)
            {
                var questMissionList =
                    missionList.Where(record => record.questStageMstId == stageListRecord.questStageMstId).ToList();
                var campaignRecord =
                    campaignList.Where(record => record.questStageMstId == stageListRecord.questStageMstId)
                        .FirstOrDefault();
                var inPossibleUnitQuestStageRecord =
                    inPossibleUnitQuestStageList.FirstOrDefault(record =>
                        record.questStageMstId == stageListRecord.questStageMstId);
                list.Add(AriesSingleton<QuestAliceStageDataModelFactory>.Instance.Create(
                    stageListRecord, questMissionList, campaignRecord, inPossibleUnitQuestStageRecord));
            }
            return list;
        }

        /// <summary>
        /// ステージをクリアしているかどうかを返却
        /// </summary>
        /// <param name="questStageMstId">クエストのマスターID</param>
        /// <returns>ステージをクリアしているかどうか</returns>
        public bool IsStageClearByQuestStageMstId(int questStageMstId)
        {
            // Returns true only for a stage that is found and has status Clear or Complete. A null
            // or empty table, an unknown ID or any other status gives false. If several rows share
            // the ID, the first one decides.
            var isClear = false;
            var stageRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<StageListRecord>(null);
            if (stageRecordList != null && stageRecordList.Count > 0)
            {
                var stage  = stageRecordList.FirstOrDefault(x => x.questStageMstId == questStageMstId);
                if (stage != null &&
                    (stage.stageStatus == (int)QuestStageStatueType.Clear ||
                    stage.stageStatus == (int)QuestStageStatueType.Complete))
                {
                    isClear = true;
                }
            }
            return isClear;
        }
    }
}
