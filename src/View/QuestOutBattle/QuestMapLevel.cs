/*
 * Shows whether the current quest map group is at Normal or Hard level and which switch button
 * appears. Start puts up a default of the Normal image with a Hard button that is visible but
 * disabled and greyed. SetQuestMapLevelView, reached through Initialize, then rebuilds the view
 * from the model's MapGroupLv and CanHardMode.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestMapLevel : MonoBehaviour
    {
        [SerializeField] private GameObject questMapNormalLevelValueImage;
        [SerializeField] private GameObject questMapHardLevelValueImage;
        [SerializeField] private GameObject questNormalButton;
        [SerializeField] private GameObject questHardButton;
        [SerializeField] private Image questHardButtonImage;
        [SerializeField] private ButtonAnimationTrigger buttonAnimationTrigger;

        /// <summary>
        /// Default look before any model is applied: the normal level image, and a hard button that
        /// is shown but not clickable, with its own Image and questHardButtonImage both tinted with
        /// the disable color.
        /// </summary>
        private void Start()
        {
            questMapNormalLevelValueImage.SetActive(true);
            questMapHardLevelValueImage.SetActive(false);
            questNormalButton.SetActive(false);
            questHardButton.SetActive(true);
            questHardButton.GetComponent<Button>().interactable = false;
            questHardButton.GetComponent<Image>().color = ViewDefine.buttonDisableColor;
            questHardButtonImage.color = ViewDefine.buttonDisableColor;
        }

        /// <summary>
        /// Forwards to SetQuestMapLevelView; QuestMapMenuHeading calls this each time its heading
        /// is set.
        /// </summary>
        public void Initialize(QuestAreaMenuModel questAreaMenuModel)
        {
            SetQuestMapLevelView(questAreaMenuModel);
        }

        /// <summary>
        /// UI表示変更
        /// </summary>
        /// <param name="questAreaMenuModel"></param>
        public void SetQuestMapLevelView(QuestAreaMenuModel questAreaMenuModel)
        {
            // All four objects are hidden first, so each case turns on only what it needs and an
            // unknown level leaves everything hidden.
            questMapNormalLevelValueImage.SetActive(false);
            questNormalButton.SetActive(false);
            questMapHardLevelValueImage.SetActive(false);
            questHardButton.SetActive(false);
            switch (questAreaMenuModel.AliceQuestMapMstModel.MapGroupLv)
            {
                case QuestLevelType.Normal:
                    questMapNormalLevelValueImage.SetActive(true);
                    questHardButton.SetActive(true);
                    // At Normal level the Hard button is always shown, and CanHardMode alone
                    // drives its interactivity, both tints and both animation triggers; e.g. false
                    // gives a visible, grey, unclickable button with no animation.
                    questHardButton.GetComponent<Button>().interactable = questAreaMenuModel.CanHardMode;
                    questHardButton.GetComponent<Image>().color = questAreaMenuModel.CanHardMode
                            ? ViewDefine.buttonEnableColor
                            : ViewDefine.buttonDisableColor;
                    questHardButtonImage.color = questAreaMenuModel.CanHardMode
                            ? ViewDefine.buttonEnableColor
                            : ViewDefine.buttonDisableColor;
                    questHardButton.GetComponent<ButtonAnimationTrigger>().enabled = questAreaMenuModel.CanHardMode;
                    buttonAnimationTrigger.enabled = questAreaMenuModel.CanHardMode;
                    break;
                // At Hard level only the Hard image and the Normal button are shown; the Normal
                // button's interactivity and color are not changed here.
                case QuestLevelType.Hard:
                    questMapHardLevelValueImage.SetActive(true);
                    questNormalButton.SetActive(true);
                    break;
                default:
                    Debug.LogError("No Type QuestMapLevel");
                    break;
            }
        }
    }
}
