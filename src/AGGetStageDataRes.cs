/*
 * Fetches all data for one quest stage in a single MsgPack call. The lower overload posts the
 * stage and area ids and, on success, first replaces the cached stage tables in the local
 * database, then calls the caller's handler. The upper overload is built on it and turns the raw
 * response into reward models, the stage's total power threshold and a bonus deck id list, packed
 * into one GetStageAllDataContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.Net.Http.Common;
using Alice.Net.Http.Deck;
using Alice.Net.Http.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

public class AGGetStageDataRes
{
    private const string GetStageDataUrl = "/api/quest/get_stage_all_data";

    /// <summary>
    /// The lists are created once per call and filled inside the callback, so the container
    /// receives these same list instances. onError is forwarded unchanged, so on failure no
    /// container is built.
    /// </summary>
    public static void GetStageAllData(int questStageMstId, int questAreaMstId,
        Action<GetStageAllDataContainer> callback,
        Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
    {
        QuestFirstClearRewardModel questFirstClearRewardModel = null;
        QuestJoinRewardModel questJoinRewardModel = null;
        var questDropRewardModelList = new List<QuestDropRewardModel>();
        var questUnitCardBonusRewardModelList = new List<QuestUnitCardBonusRewardModel>();
        GetStageAllData(questStageMstId, questAreaMstId, res =>
        {
            var stageData = res.stageData;
            // stageData.stageData, stageReward and deckData.deckDataIdList are read without null
            // checks, so the response must carry them.
            questFirstClearRewardModel =
                AriesSingleton<QuestFirstClearRewardModelFactory>.Instance.Create(stageData.stageData);
            questJoinRewardModel = AriesSingleton<QuestJoinRewardModelFactory>.Instance.Create(
                stageData.stageNextReward,
                stageData.stageData.isStageRewardComplete);
            // Drop and card bonus lists are optional: when either is null, the matching model list
            // stays empty rather than null.
            if (stageData.dropRewardList != null)
                foreach (var record in stageData.dropRewardList)
                    questDropRewardModelList.Add(
                        AriesSingleton<QuestDropRewardModelFactory>.Instance.Create(record));
            if (stageData.cardBonusRewardList != null)
                foreach (var record in stageData.cardBonusRewardList)
                    questUnitCardBonusRewardModelList.Add(
                        AriesSingleton<QuestUnitCardBonusRewardModelFactory>.Instance.Create(record));

            var stageReward = res.stageReward;
            var model = AriesSingleton<QuestStageRewardModelFactory>.Instance.Create(
                stageReward.questStageMstId,
                stageReward.clearCount, stageReward.completeStatus, stageReward.stampRewardList,
                stageReward.stampNextReward);

            // ToList copies the ids into a new List<int>.
            var bonusDeckList = res.deckData.deckDataIdList.ToList();
            var getStageAllDataContainer = new GetStageAllDataContainer(questFirstClearRewardModel,
                questJoinRewardModel, questDropRewardModelList, questUnitCardBonusRewardModelList,
                stageData.stageData.totalPowerThreshold, model, bonusDeckList);
            callback(getStageAllDataContainer);
        }, onError);
    }

    public static void GetStageAllData(int questStageMstId,int questAreaMstId,
				Action<GetStageAllDataRes> onSuccess, Action<System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError>> onError)
    {
        GetStageAllDataReq req = new GetStageAllDataReq();
        req.questStageMstId = questStageMstId;
        req.questAreaMstId = questAreaMstId;

        // Runs before onSuccess and clears six record tables, then stores only res.stageData, so
        // the database never mixes rows from two stages.
        Action<GetStageAllDataRes> saveDb = res =>
		{
			AriesSingleton<Rdb>.Instance.DeleteAll<StageDataRecord>();
			AriesSingleton<Rdb>.Instance.DeleteAll<StageNextRewardRecord>();

			AriesSingleton<Rdb>.Instance.DeleteAll<DropRewardListRecord>();
			AriesSingleton<Rdb>.Instance.DeleteAll<CampaignListRecord>();
			
			AriesSingleton<Rdb>.Instance.DeleteAll<DeckListRecord>();
			
			AriesSingleton<Rdb>.Instance.DeleteAll<QuestUnitCardBonusRewardRecord>();
			
			AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.stageData);
		};
        
        // Delegate addition invokes saveDb first, then onSuccess. If onSuccess is null, saveDb
        // alone runs. An exception in saveDb skips onSuccess.
        AppMsgPackDataApi.Post<GetStageAllDataReq, GetStageAllDataRes>(GetStageDataUrl, req, saveDb + onSuccess, onError);
    }

    [MsgpackTypemap]
    public class GetStageAllDataReq : AppReqBase
    {
        public int questStageMstId;
        public int questAreaMstId;
    }

    [MsgpackTypemap]
    public class GetStageAllDataRes : AppResBase
    {
        public QuestOutBattleApi.GetStageDataRes stageData;
        public QuestOutBattleApi.GetStageRewardRes stageReward;
        public GetBonusDeckRes deckData;
    }
    /// <summary>
    /// The reward models and total power are exposed through read-only properties, but model and
    /// bonusDeckList are public fields. The lists themselves are shared references, so changing one
    /// changes what every copy of the struct sees.
    /// </summary>
    public struct GetStageAllDataContainer
    {
        public GetStageAllDataContainer(QuestFirstClearRewardModel questFirstClearRewardModel, QuestJoinRewardModel questJoinRewardModel, List<QuestDropRewardModel> questDropRewardModelList, List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel, int totalPower, QuestStageRewardModel model, List<int> bonusDeckList)
        {
            this.questFirstClearRewardModel = questFirstClearRewardModel;
            this.questJoinRewardModel = questJoinRewardModel;
            this.questDropRewardModelList = questDropRewardModelList;
            this.questUnitCardBonusRewardModel = questUnitCardBonusRewardModel;
            this.totalPower = totalPower;
            this.model = model;
            this.bonusDeckList = bonusDeckList;
        }

        private QuestFirstClearRewardModel questFirstClearRewardModel;
        private QuestJoinRewardModel questJoinRewardModel;
        private List<QuestDropRewardModel> questDropRewardModelList;
        private List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel;
        private int totalPower;

        public QuestFirstClearRewardModel QuestFirstClearRewardModel => questFirstClearRewardModel;
        public QuestJoinRewardModel QuestJoinRewardModel => questJoinRewardModel;
	    public List<QuestDropRewardModel> QuestDropRewardModelList => questDropRewardModelList;
	    public List<QuestUnitCardBonusRewardModel> QuestUnitCardBonusRewardModelList => questUnitCardBonusRewardModel;
	    public int TotalPower => totalPower;

	    public QuestStageRewardModel model;
	    public List<int> bonusDeckList;
    }
}
