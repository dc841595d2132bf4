/*
 * Holds the state of the unit stand-by screen before a quest starts: identifiers, user and config
 * models, reward models, the deck list, the scenario model and the selected deck. The constructor
 * stores everything, then selects the deck last used for a quest, or the first deck when none is
 * flagged. Selecting a deck also switches the scenario model's character. The other members derive
 * view values from this state: whether the deck changed, whether a start confirmation is needed,
 * the matching character names and a total power warning.
 */
using System;
using Alice.Config;
using Alice.Config.QuestMenu;
using Alice.Model.Deck;
using Alice.Model.User;
using Aries.Common;
using System.Linq;
using System.Collections.Generic;
using RenvaNix.Util;
using Alice.Model.Character;
using Alice.Model.Config;
using UniRx;

namespace Alice.Model.QuestOutBattle
{
    public class QuestUnitStandByModel
    {
        public QuestUnitStandByModel
        (
            int questAreaMstId,
            int questStageMstId,
            QuestStartType questStartType,
            bool isEventQuest,
            int battleNum,
            int questDataId,
            int totalPowerThreshold,
            UserModel userModel,
            UserConfigModel userConfigModel,
            AliceQuestAreaMstModel aliceQuestAreaMstModel,
            QuestStageMstModel questStageMstModel,
            QuestFirstClearRewardModel questFirstClearRewardModel,
            QuestJoinRewardModel questJoinRewardModel,
            List<QuestDropRewardModel> questDropRewardModelList,
            QuestStageRewardModel questStageRewardModel,
            List<DeckModel> deckModelList,
            QuestScenarioModel questScenarioModel,
            List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel
        )
        {
            QuestAreaMstId = questAreaMstId;
            QuestStageMstId = questStageMstId;
            QuestStartType = questStartType;
            IsEventQuest = isEventQuest;
            BattleNum = battleNum;
            QuestDataId = questDataId;
            TotalPowerThreshold = totalPowerThreshold;
            UserModel = userModel;
            UserConfigModel = userConfigModel;
            AliceQuestAreaMstModel = aliceQuestAreaMstModel;
            QuestStageMstModel = questStageMstModel;
            DeckModelList = deckModelList;
            QuestFirstClearRewardModel = questFirstClearRewardModel;
            QuestJoinRewardModel = questJoinRewardModel;
            QuestDropRewardModelList = questDropRewardModelList;
            QuestStageRewardModel = questStageRewardModel;
            QuestScenarioModel = questScenarioModel;
            QuestUnitCardBonusRewardModel = questUnitCardBonusRewardModel;

            // LastUseDeckModel reads DeckModelList, so this must run after the assignments above.
            // With no quest deck and an empty list, deckModelList[0] throws.
            var lastUseDeckModel = LastUseDeckModel ?? deckModelList[0];
            // Selecting through this method, rather than assigning SelectedDeckModel, also updates
            // the scenario character, so QuestScenarioModel must already be set.
            SelectDeckByDeckDataId(lastUseDeckModel.DeckDataId);
        }

        public int QuestAreaMstId { get; private set; }
        public int QuestStageMstId { get; private set; }
        public QuestStartType QuestStartType { get; private set; }
        public int BattleNum { get; private set; }
        public int QuestDataId { get; private set; }
        public bool IsEventQuest { get; private set; }
        public int TotalPowerThreshold { get; private set; }
        public UserModel UserModel { get; private set; }
        public UserConfigModel UserConfigModel { get; private set; }

        public AliceQuestAreaMstModel AliceQuestAreaMstModel { get; private set; }
        public QuestStageMstModel QuestStageMstModel { get; private set; }
        public List<DeckModel> DeckModelList { get; private set; }
        public QuestFirstClearRewardModel QuestFirstClearRewardModel { get; private set; }
        public QuestJoinRewardModel QuestJoinRewardModel { get; private set; }
        public QuestStageRewardModel QuestStageRewardModel { get; private set; }
        public List<QuestDropRewardModel> QuestDropRewardModelList { get; private set; }

        public DeckModel SelectedDeckModel { get; private set; }

        public QuestScenarioModel QuestScenarioModel { get; private set; }

        public List<QuestUnitCardBonusRewardModel> QuestUnitCardBonusRewardModel { get; private set; }

        /// <summary>
        /// The first deck in list order whose IsQuest flag is set, or null when none is.
        /// </summary>
        public DeckModel LastUseDeckModel
        {
            get
            {
                return DeckModelList
                    .Where(model => model.IsQuest)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Position of the selected deck in DeckModelList, or -1 when it is not in the list.
        /// </summary>
        public int SelectedDeckIndex
        {
            get
            {
                return DeckModelList.IndexOf(SelectedDeckModel);
            }
        }

        public void SelectDeckByDeckDataId(int deckDataId)
        {
            // With no match, deckModel is null, so SelectedDeckModel becomes null and the next
            // line throws.
            var deckModel = DeckModelList.Where(model => model.DeckDataId == deckDataId).FirstOrDefault();
            SelectedDeckModel = deckModel;

            QuestScenarioModel.ChangeCharacter(deckModel.CharacterDataId);
        }

        /// <summary>
        /// 選択中のデッキが最後にクエストで使用したデッキから変更されているか判定する
        /// </summary>
        public bool HasModifiedUseDeckModel
        {
            get
            {
                // Reference comparison: true when the selected deck is a different instance from
                // the first IsQuest deck, and also when no deck has the flag.
                return SelectedDeckModel != LastUseDeckModel;
            }
        }

        public void UpdateUserModel()
        {
            // Replaces the user model captured at construction with a fresh read from the
            // repository.
            UserModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
        }

        /// <summary>クエストスタート時のポップアップをする必要があるかどうか</summary>
        public bool IsNecessaryConfirm
        {
            get
            {
                // The checks run in order and any false skips the popup. Only a CreateBattle
                // start, with a non-matching character whose non-match scenario type is
                // CharacterMatch, on a stage not yet completed, needs confirmation.
                if (QuestStartType != QuestStartType.CreateBattle) return false;

                if (QuestScenarioModel.IsMatchCharacter) return false;    // 相性良いキャラクター

                if (QuestScenarioModel.GetQuestScenarioTypeWhenNotMatchCharacter() != QuestScenarioType.CharacterMatch) return false; // 相性悪いキャラクター

                // 初回クリアチェック
                if (QuestStageRewardModel.CompleteStatus == true) return false;

                return true;
            }
        }

        /// <summary>
        /// 相性の良いキャラクター名を「 / 」区切りで取得する
        /// </summary>
        public string MatchCharacterText
        {
            get
            {
                // Example: matching characters named A and B give "A / B"; an empty match list
                // gives an empty string.
                var namesRecord = QuestScenarioModel.MatchCharacterMstModelList.Select(model => model.CharacterUniqueName).ToList();
                var joinNamesRecord = string.Join(" / ", namesRecord.ToArray());

                return joinNamesRecord;
            }
        }

        /// <summary>必要総戦力未満のデッキを選択した場合の警告文を取得する</summary>
        public string ValidateTotalPower
        {
            get
            {
                var validateText = string.Empty;

                // Only power strictly below the threshold warns; otherwise the empty string is
                // returned. Example: threshold 12000 and deck power 11999 give the warning with
                // the threshold shown with group separators, e.g. 12,000.
                if (SelectedDeckModel.TotalPower < TotalPowerThreshold)
                {
                    validateText = string.Format(QuestOutBattleDefine.selectedDeckNotReachedTotalPower, TotalPowerThreshold.ToString("#,0"));
                }

                return validateText;
            }
        }
    }
}
