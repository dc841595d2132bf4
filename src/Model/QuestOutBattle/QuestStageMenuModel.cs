/*
 * Carries everything the stage menu needs: event and hard-mode flags, boost character name,
 * current map and area, maps in the same group, the stage list, the user, and event page values.
 * Every property is set once in the constructor and has a private setter, so instances do not
 * change afterwards. Two derived flags answer whether a boost character exists and whether the map
 * group has more than one map.
 */
using System.Collections.Generic;
using Alice.Model.User;

namespace Alice.Model.QuestOutBattle
{
    public class QuestStageMenuModel
    {
        public QuestStageMenuModel (bool isEventQuest, bool canHardMode, string boostCharacterName, AliceQuestMapMstModel aliceQuestMapMstModel, List<AliceQuestMapMstModel> sameGroupMapMstModelList, AliceQuestAreaMstModel aliceQuestAreaMstModel, List<QuestAliceStageModel> questAliceStageModelList, UserModel userModel, Alice.Data.QuestOutBattle.QuestEventPageValue questEventPageValue)
        {
            this.CanHardMode = canHardMode;
            this.IsEventQuest = isEventQuest;
            this.BoostCharacterName = boostCharacterName;
            this.AliceQuestMapMstModel = aliceQuestMapMstModel;
            this.SameGroupMapMstModelList = sameGroupMapMstModelList;
            this.AliceQuestAreaMstModel = aliceQuestAreaMstModel;
            this.QuestAliceStageModelList = questAliceStageModelList;
            this.UserModel = userModel;
            this.QuestEventPageValue = questEventPageValue;
        }

        public bool IsEventQuest
        {
            get;
            private set;
        }

        public bool CanHardMode
        {
            get;
            private set;
        }

        public string BoostCharacterName
        {
            get;
            private set;
        }

        public AliceQuestMapMstModel AliceQuestMapMstModel
        {
            get;
            private set;
        }

        public List<AliceQuestMapMstModel> SameGroupMapMstModelList
        {
            get;
            private set;
        }

        public AliceQuestAreaMstModel AliceQuestAreaMstModel
        {
            get;
            private set;
        }

        public List<QuestAliceStageModel> QuestAliceStageModelList
        {
            get;
            private set;
        }

        public UserModel UserModel
        {
            get;
            private set;
        }

        public Alice.Data.QuestOutBattle.QuestEventPageValue QuestEventPageValue{
            get;
            private set;
        }

        public bool ExistsBoostCharacter
        {
            get
            {
                // False for both a null and an empty name.
                return !string.IsNullOrEmpty(BoostCharacterName);
            }
        }

        public bool IsExistsMultipleMapGroupLevel
        {
            get
            {
                // The factory fills this list with every map sharing the current map's type and
                // group. Example: with two such maps, Count is 2 and this returns true.
                return SameGroupMapMstModelList.Count > 1;
            }
        }
    }
}
