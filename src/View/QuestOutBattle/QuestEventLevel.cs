/*
 * First hides all four objects. Then, by the map group's level, it shows that level's label and,
 * only when the group also has the other level, the button that switches to it. On a normal map
 * the hard button is greyed and made non-interactable while hard mode can't be played. The normal
 * button on a hard map gets no such check. An unknown level shows nothing and logs an error.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Level display of a stage menu: the normal or hard label, and the button to the other level
    /// when the map group has both (hard locked until it can be played).
    /// </summary>
    public class QuestEventLevel : MonoBehaviour
    {
        [SerializeField] private GameObject questMapNormalLevelValueImage;
        [SerializeField] private GameObject questMapHardLevelValueImage;
        [SerializeField] private GameObject questNormalButton;
        [SerializeField] private GameObject questHardButton;

        public void Initialize(QuestStageMenuModel questStageMenuModel)
        {
            // Hiding everything first lets Initialize run again for another stage without
            // leftovers from the previous one.
            questMapNormalLevelValueImage.SetActive(false);
            questMapHardLevelValueImage.SetActive(false);
            questNormalButton.SetActive(false);
            questHardButton.SetActive(false);

            var hasOtherLevel = questStageMenuModel.IsExistsMultipleMapGroupLevel;
            switch (questStageMenuModel.AliceQuestMapMstModel.MapGroupLv)
            {
                case QuestLevelType.Normal:
                    questMapNormalLevelValueImage.SetActive(true);
                    questHardButton.SetActive(hasOtherLevel);
                    // The Button and Image are looked up on the hard button object itself. If
                    // either is missing, that part of the locked look is skipped.
                    var hardButton = questHardButton.GetComponent<Button>();
                    if (hardButton != null)
                    {
                        hardButton.interactable = questStageMenuModel.CanHardMode;
                    }
                    var hardImage = questHardButton.GetComponent<Image>();
                    if (hardImage != null)
                    {
                        hardImage.color = questStageMenuModel.CanHardMode ? ViewDefine.buttonEnableColor : ViewDefine.buttonDisableColor;
                    }
                    break;
                case QuestLevelType.Hard:
                    questMapHardLevelValueImage.SetActive(true);
                    questNormalButton.SetActive(hasOtherLevel);
                    break;
                default:
                    Debug.LogError("No Type QuestEventLevel");
                    break;
            }
        }
    }
}
