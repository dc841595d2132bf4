/*
 * Fills the heading above a quest stage list with the area name, an optional boost-character line,
 * the map level widget and the area title image. Both name slots are hidden first and one of them
 * is shown again. Which one depends on whether the quest is an event quest with more than one map
 * group level. The title sprite loads asynchronously and is assigned only if the image still
 * exists.
 */
using Alice.AssetBundle.QuestOutBattle;
using Alice.Config;
using Alice.Model.QuestOutBattle;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;
using Aries.Coroutines;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageMenuHeading : MonoBehaviour
    {
        [SerializeField]
        private GameObject questStageMenuHeading; 

        [SerializeField]
        private Text questSectionValueText;

        [SerializeField]
        private QuestEventLevel questMapLevel;

        [SerializeField]
        private GameObject unitQuesttStageMenuType;

        [SerializeField]
        private Text unitQuesttStageMenuTypeNameText;

        [SerializeField]
        private Text unitQuesttStageMenuNameText;

        [SerializeField]
        private Image titleImage;

        public void SetData(QuestStageMenuModel questStageMenuModel)
        {            
            unitQuesttStageMenuNameText.gameObject.SetActive(false);
            unitQuesttStageMenuType.SetActive(false);

            // Event quests with several map group levels show the area name in the type label;
            // every other case uses the plain name text.
            if (questStageMenuModel.IsEventQuest && questStageMenuModel.IsExistsMultipleMapGroupLevel)
            {
                unitQuesttStageMenuTypeNameText.text = questStageMenuModel.AliceQuestAreaMstModel.Name;
                unitQuesttStageMenuNameText.gameObject.SetActive(false);
                unitQuesttStageMenuType.SetActive(true);
            }
            else
            {
                unitQuesttStageMenuNameText.text = questStageMenuModel.AliceQuestAreaMstModel.Name;
                unitQuesttStageMenuNameText.gameObject.SetActive(true);
                unitQuesttStageMenuType.SetActive(false);
            }

            questMapLevel.Initialize(questStageMenuModel);
            // Cleared before the check so a reused heading never keeps a previous area's boost
            // text.
            questSectionValueText.text = string.Empty;
            if (questStageMenuModel.ExistsBoostCharacter)
            {
                questStageMenuHeading.SetActive(true);
                // The format string from QuestOutBattleDefine receives the boost character's name
                // as its first argument.
                questSectionValueText.text = string.Format(QuestOutBattleDefine.areaBoostCharacterText, questStageMenuModel.BoostCharacterName);
            }
            else
            {
                questStageMenuHeading.SetActive(false);
            }

            AriesCoroutine.Process(
                AriesSingleton<QuestOutBattleAssetLoader>.Instance.LoadAreaTitleSprite(questStageMenuModel.AliceQuestAreaMstModel, sprite =>
                {
                    // Unity reports a destroyed Image as null, so a callback that arrives after
                    // the heading is gone does nothing.
                    if (titleImage == null)
                    {
                        return;
                    }
                    titleImage.sprite = sprite;
                }));
        }
    }
}
