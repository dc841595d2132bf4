/*
 * Holds everything the quest result screen needs after a quest: master data for the stage, area
 * and next level, the server result, and the reward lists. The constructor sets all of these once,
 * and they are exposed read-only. Derived properties compute display values on each read, such as
 * the stage name, experience gauge ratios, medal count and a combined drop list. Two members carry
 * state: NextViewType advances a private cursor on each read, and NextScene marks release effects
 * as done in the shared effect repository when it picks the quest menu. CardModel is the only
 * member set after construction, through SetCardModel.
 */
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Tutorial;
using Alice.Model.User;
using System;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultModel
    {
        /// <summary>
        /// Kept private and read only by MedalNum to find the friend medal count.
        /// </summary>
        List<QuestStageJoinRewardModel> stageJoinRewardModelList;
        /// <summary>
        /// Cursor for NextViewType; it starts at EnemyReward and each read of NextViewType moves it
        /// forward.
        /// </summary>
        QuestResultViewType questResultViewType = QuestResultViewType.EnemyReward;

        /// <summary>
        /// Stores each argument as given, with no null checks, so the derived properties below
        /// assume the factory passed non-null models and lists.
        /// </summary>
        public QuestResultModel(
            QuestStageMstModel questStageMstModel,
            AliceQuestAreaMstModel questAreaMstModel,
            UserLevelupMstModel userLevelupMstModel,
            QuestResultDataModel questResultDataModel,
            QuestRelationshipConfigModel relationshipConfigModel,
            QuestDefaultRewardModel defaultRewardModel,
            List<QuestEnemyRewardModel> enemyRewardModelList,
            List<QuestStageRoundRewardModel> stageRoundRewardModelList,
            List<QuestResultStageRewardModel> stageRewardModelList,
            List<QuestStageJoinRewardModel> stageJoinRewardModelList,
            List<QuestResultMissionRewardModel> missionRewardModelList,
            QuestResultMissionCompleteModel missionCompleteModel,
            List<QuestCardBonusRewardModel> questCardBonusRewardModeList,
            List<QuestFriendModel> friendModelList,
            Alice.Model.Character.CharacterModel characterModel,
            QuestOutBattleEffectModel questOutBattleEffectModel,
            QuestRankupResultDataModel questRankupResultDataModel)
        {
            QuestStageMstModel = questStageMstModel;
            QuestAreaMstModel = questAreaMstModel;
            UserLevelupMstModel = userLevelupMstModel;
            QuestResultDataModel = questResultDataModel;
            RelationshipConfigModel = relationshipConfigModel;
            DefaultRewardModel = defaultRewardModel;
            EnemyRewardModelList = enemyRewardModelList;
            StageRoundRewardModelList = stageRoundRewardModelList;
            StageRewardModelList = stageRewardModelList;
            this.stageJoinRewardModelList = stageJoinRewardModelList;
            MissionRewardModelList = missionRewardModelList;
            MissionCompleteModel = missionCompleteModel;
            QuestCardBonusRewardModeList = questCardBonusRewardModeList;
            FriendModelList = friendModelList;
            CharacterModel = characterModel;
            QuestOutBattleEffectModel = questOutBattleEffectModel;
            QuestRankupResultDataModel = questRankupResultDataModel;
        }

        public QuestStageMstModel QuestStageMstModel
        {
            get;
            private set;
        }

        public AliceQuestAreaMstModel QuestAreaMstModel
        {
            get;
            private set;
        }

        public UserLevelupMstModel UserLevelupMstModel
        {
            get;
            private set;
        }

        public QuestResultDataModel QuestResultDataModel
        {
            get;
            private set;
        }

        public QuestRelationshipConfigModel RelationshipConfigModel
        {
            get;
            private set;
        }

        public QuestDefaultRewardModel DefaultRewardModel
        {
            get;
            private set;
        }

        public List<QuestEnemyRewardModel> EnemyRewardModelList
        {
            get;
            private set;
        }

        public List<QuestCardBonusRewardModel> QuestCardBonusRewardModeList
        {
            get;
            private set;
        }

        public List<QuestStageRoundRewardModel> StageRoundRewardModelList
        {
            get;
            private set;
        }

        public List<QuestResultStageRewardModel> StageRewardModelList
        {
            get;
            private set;
        }

        public List<QuestResultMissionRewardModel> MissionRewardModelList
        {
            get;
            private set;
        }

        public QuestResultMissionCompleteModel MissionCompleteModel
        {
            get;
            private set;
        }

        public List<QuestFriendModel> FriendModelList
        {
            get;
            private set;
        }

        public CharacterModel CharacterModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Not set by the constructor; it stays null until SetCardModel is called.
        /// </summary>
        public CardModel CardModel
        {
            get;
            private set;
        }

        public QuestOutBattleEffectModel QuestOutBattleEffectModel
        {
            get;
            private set;
        }

        public QuestRankupResultDataModel QuestRankupResultDataModel
        {
            get;
            private set;
        }

        public void SetCardModel(CardModel cardModel)
        {
            CardModel = cardModel;
        }

        public string StageName
        {
            get
            {
                // Area name, a space, then stage name; both master models must be non-null.
                return QuestAreaMstModel.Name + " " + QuestStageMstModel.Name;
            }
        }

        public bool ExistsFirstClearReward
        {
            get
            {
                // True when StageRewardModelList has at least one entry, because its first entry
                // is treated as the first-clear reward.
                return FirstClearRewardModel != null;
            }
        }

        public bool ExistsRoundReward
        {
            get
            {
                // False for a null or empty round reward list; NextViewType uses this to skip the
                // round reward view.
                return !CollectionUtil.IsNullOrEmpty(StageRoundRewardModelList);
            }
        }

        /// <summary>
        /// Reading this changes state: each get moves the cursor one enum value forward and returns
        /// it, so the first read gives the value after EnemyReward. If that step lands on
        /// RoundReward and ExistsRoundReward is false, it moves one more, so the round reward view
        /// is never returned without data. Read it once per view change.
        /// </summary>
        public QuestResultViewType NextViewType
        {
            get
            {
                this.questResultViewType = (this.questResultViewType + 1);
                switch (this.questResultViewType)
                {
                    case QuestResultViewType.RoundReward:
                        if (!this.ExistsRoundReward)
                        {
                            this.questResultViewType = (this.questResultViewType + 1);
                        }
                        break;
                }
                return this.questResultViewType;
            }
        }

        /// <summary>
        /// Chooses the scene after the result screen from the join type; for normal quests the
        /// effect flags are checked in order: event or unit release, then new area or map, then
        /// notice movie, else the stage menu.
        /// </summary>
        public global::Alice.Config.AppDefine.SceneType NextScene
        {
            get
            {
                switch (this.QuestResultDataModel.JoinType)
                {
                    case QuestJoinType.Normal:
                        if (this.QuestOutBattleEffectModel.DoReleaseEventRelease || this.QuestOutBattleEffectModel.DoReleaseUnitRelease)
                        {
                            // Both effects are marked done through the shared repository whichever
                            // of the two flags was set, so reading NextScene has a side effect.
                            Aries.Common.AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.DoneUnitReleaseEffect();
                            Aries.Common.AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.DoneEventReleaseEffect();
                            return global::Alice.Config.AppDefine.SceneType.QuestMenu;
                        }
                        else if (this.QuestOutBattleEffectModel.DoReleaseNewArea || this.QuestOutBattleEffectModel.DoReleaseNewMap)
                        {
                            // While the my-page mini tutorial is unfinished, an area or map
                            // release sends the player to Mypage instead of the area menu.
                            if (!global::Alice.ControllerExtension.Tutorial.MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.MypageTutorial))
                            {
                                return global::Alice.Config.AppDefine.SceneType.Mypage;
                            }
                            return global::Alice.Config.AppDefine.SceneType.QuestAreaMenu;
                        }
                        else if (this.QuestOutBattleEffectModel.DoNoticeMovie)
                        {
                            return global::Alice.Config.AppDefine.SceneType.QuestAreaMenu;
                        }
                        else
                        {
                            return global::Alice.Config.AppDefine.SceneType.QuestStageMenu;
                        }

                    case QuestJoinType.Event:
                        // A running event returns to its stage list; an ended event falls back to
                        // the quest menu.
                        if (!this.QuestResultDataModel.HasEventEnded)
                        {
                            return global::Alice.Config.AppDefine.SceneType.QuestStageMenu;
                        }
                        return global::Alice.Config.AppDefine.SceneType.QuestMenu;
                    case QuestJoinType.Join:
                        return global::Alice.Config.AppDefine.SceneType.QuestUnitTop;
                    // Any join type not listed above goes to the area menu.
                    default:
                        return global::Alice.Config.AppDefine.SceneType.QuestAreaMenu;
                }
            }
        }

        public bool IsEventQuest
        {
            get
            {
                return QuestResultDataModel.JoinType == QuestJoinType.Event;
            }
        }

        public int MedalNum
        {
            get
            {
                // Zero when there are no stage join rewards.
                if (CollectionUtil.IsNullOrEmpty(stageJoinRewardModelList))
                {
                    return 0;
                }
                // Picks the first join reward that is an item whose id equals
                // frinedMedalItemMstId; the result is zero if none matches.
                var medalModel = stageJoinRewardModelList.FirstOrDefault((QuestStageJoinRewardModel model) =>
                {
                    return model.Type == global::Alice.Config.ObjectType.Item && model.ObjectId == global::Alice.Config.QuestOutBattleDefine.frinedMedalItemMstId;
                });
                if (medalModel == null)
                {
                    return 0;
                }
                return medalModel.Num;
            }
        }

        public QuestFriendModel GetQuestFriendDataModelByUserId(int userId)
        {
            // Returns the first friend with this user id, or null when none matches.
            return FriendModelList.Where(model => (model.QuestFriendDataModel.UserId == userId)).FirstOrDefault();
        }

        public void UpdateQuestFriendModel(QuestFriendModel questFriendModel)
        {
            // The friend must already be in FriendModelList with the same user id; otherwise model
            // is null and the next line throws. Only the data model is replaced, and the list
            // entry stays the same object.
            var model = FriendModelList.Where(variable => (variable.QuestFriendDataModel.UserId == questFriendModel.QuestFriendDataModel.UserId)).FirstOrDefault();
            model.SetQuestFriendDataModel(questFriendModel.QuestFriendDataModel);
        }

        public QuestResultStageRewardModel FirstClearRewardModel
        {
            get
            {
                // Null for an empty list; the factory always builds a list, even when there are no
                // records.
                if (StageRewardModelList.Count <= 0)
                {
                    return null;
                }
                return StageRewardModelList[0];
            }
        }

        public int NextRankExp
        {
            get
            {
                // Experience still needed to level up, where UserLevelupMstModel is the row for
                // the level after the quest; for example, LevelupExp 1000 and ExpAfter 750 give
                // 250.
                return UserLevelupMstModel.LevelupExp - DefaultRewardModel.ExpAfter;
            }
        }

        public float ExpBeforePercentGauge
        {
            get
            {
                // Cast to float before dividing so the ratio is not cut off by integer division;
                // for example, ExpBefore 300 over LevelupExp 1000 gives 0.3. A LevelupExp of zero
                // yields infinity or NaN.
                return (float)DefaultRewardModel.ExpBefore / UserLevelupMstModel.LevelupExp;
            }
        }

        public float ExpAfterPercentGauge
        {
            get
            {
                // Same ratio for the experience after the quest, giving the gauge's end position.
                return (float)DefaultRewardModel.ExpAfter / UserLevelupMstModel.LevelupExp;
            }
        }

        public List<IQuestDropRewardModel> DropRewardModelList
        {
            get
            {
                // Builds a new list on every read, with enemy drops first and then card bonus
                // rewards, both seen through IQuestDropRewardModel; changing the result does not
                // touch the stored lists.
                var dropRewardModelList = new List<IQuestDropRewardModel>();
                dropRewardModelList = dropRewardModelList.Concat(EnemyRewardModelList.Select(model => (IQuestDropRewardModel)model)).ToList();
                dropRewardModelList = dropRewardModelList.Concat(QuestCardBonusRewardModeList.Select(model => (IQuestDropRewardModel)model)).ToList();
                return dropRewardModelList;
            }
        }
    }
}
