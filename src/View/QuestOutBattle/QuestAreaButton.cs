/*
 * Drives one chapter button on the quest map: its label, its open, locked or current background,
 * the campaign badge, the status icon, the character badge and the unlock effects.
 * SetQuestAreaButtonView is the entry point. It picks which shared open-effect object to use, then
 * shows either the coming-soon state or all the open-state visuals. During an unlock,
 * OnSetQuestButtonEffectOpen swaps the locked background for the open one with an effect.
 * OnSetQuestButtonEffectClose then hides that effect and plays a chapter or story reveal, at most
 * once per instance because isOpen guards it. The effect and badge objects come from the caller
 * and are not owned here.
 */
using Alice.AssetBundle.Common;
using Alice.Config;
using Alice.Config.QuestOutBattle;
using Alice.Controller.QuestOutBattle;
using Alice.Model.QuestBattle;
using Alice.Model.QuestOutBattle;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestAreaButton : MonoBehaviour
    {
        // Chapter OpenValue
        [SerializeField]
        private Text questAreaOpenValueText;
        // Chapter CurrentButton
        [SerializeField]
        private GameObject questAreaCurrentButton;
        // Chapter CurrentValue
        [SerializeField]
        private Text questAreaCurrentValueText;
        // Chapter NotOpenValue
        [SerializeField]
        private Text questAreaNotOpenValueText;
        // コンプリート
        [SerializeField]
        private GameObject questCompleteBatchTextImage;
        // クリア
        [SerializeField]
        private GameObject questClearBatchTextImage;
        // キャンペーンバッジ背景
        [SerializeField]
        private GameObject questBatchBackgroundImage;
        // キャンペーンバッジ（AP）
        [SerializeField]
        private GameObject questBatchApTextImage;
        // キャンペーンバッジ（ドロップ）
        [SerializeField]
        private GameObject questBatchDropTextImage;
        // キャンペーンバッジ（EXP）
        [SerializeField]
        private GameObject questBatchExpTextImage;
        // Chapter NewIcon
        [SerializeField]
        private GameObject questChapterNewIcon;
        // クエストエリア選択ボタン
        [SerializeField]
        private QuestSelectAreaButton questSelectAreaButton;
        // 現在選択中クエストエリア選択ボタン
        [SerializeField]
        private QuestSelectAreaButton questSelectAreaCurrentButton;
        // キャラクターバッジ
        [SerializeField]
        private QuestCharacterBatchView questCharacterBatchView;

        /// <summary>
        /// Not serialized, so it is set only by SetQuestAreaButtonView. That method must run before
        /// either effect handler touches this field.
        /// </summary>
        [Header("ルート演出用")]
        private GameObject effectQuestButtonOpen;
        [SerializeField]
        private GameObject questAreaNotOpenButton;
        [SerializeField]
        private GameObject questAreaOpenButton;

        [Header("解放演出用")]
        [SerializeField]
        private QuestAreaMenuEffectView effectQuestNewStory;
        [SerializeField]
        private QuestAreaMenuEffectView effectQuestNewChapter;

        [Header("ComingSoon")]
        [SerializeField]
        private GameObject questComingSoonTextImage;
        [SerializeField]
        private GameObject questAreaNotOpenMask;
        [SerializeField]
        private GameObject questLocksKeyImage;

        /// <summary>
        /// Becomes true after the reveal plays and is never cleared in this class, so a second
        /// close does not replay the reveal.
        /// </summary>
        private bool isOpen = false;

        /// <summary>
        /// Resolved from the container only when the story reveal plays.
        /// </summary>
        private IQuestOutBattleSoundConfig soundConfig;


        public void OnSetQuestButtonEffectOpen()
        {
            // ルート演出が表示されていない場合（鍵付きオフの画像が表示されている状態）
            if (!questAreaOpenButton.activeSelf)
            {
                // The shared effect object is reparented under this button so that it appears
                // here, keeping its local transform.
                effectQuestButtonOpen.transform.SetParent(transform, false);
                effectQuestButtonOpen.SetActive(true);
                questAreaNotOpenButton.SetActive(false);
                questAreaOpenButton.SetActive(true);
            }
        }

        public void OnSetQuestButtonEffectClose(int lineNum)
        {
            effectQuestButtonOpen.SetActive(false);
            if (!isOpen)
            {
                // QuestAreaCharacter passes the line index. Values 0 to 4 play the chapter reveal.
                // A value of 5 or more comes from its last step, which calls button index 4, and
                // plays the story reveal with its sound.
                if (lineNum < 5)
                {
                    effectQuestNewChapter.OnSetQuestNewOpenEffect(QuestAreaMenuEffectViewType.Chapter);
                }
                else
                {
                    effectQuestNewStory.OnSetQuestNewOpenEffect(QuestAreaMenuEffectViewType.Story);
                    // The cue sheet is loaded before Play so that the map-release cue can be
                    // found.
                    SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_quest");
                    soundConfig = Aries.Common.DefaultContainer.Resolve<IQuestOutBattleSoundConfig>();
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeQuestAreaMenuMapRelease);
                }
                isOpen = true;
            }
        }

        // クエストエリアボタン設定
        public void SetQuestAreaButtonView(QuestAreaModel questAreaModel,GameObject effectQuestSmallButtonOpen,GameObject effectQuestMiddleButtonOpen,GameObject batchEffectImageBG,GameObject batchEffectImage)
        {
            // Cross-story areas use the middle-size open effect; all others use the small one.
            if (questAreaModel.IsCrossStory)
            {
                effectQuestButtonOpen = effectQuestMiddleButtonOpen;
            }
            else
            {
                effectQuestButtonOpen = effectQuestSmallButtonOpen;
            }

            // Coming-soon areas skip every open-state setter, so their label, backgrounds and
            // icons keep their earlier state apart from the mask and the lock.
            if (!questAreaModel.IsComingSoon)
            {
                SetQuestAreaComingSoonView(false);
                SetQuestAreaOpenView(questAreaModel, batchEffectImageBG, batchEffectImage);
            }
            else
            {
                SetQuestAreaComingSoonView(true);
            }
        }

        private void SetQuestAreaOpenView(QuestAreaModel questAreaModel, GameObject batchEffectImageBG, GameObject batchEffectImage)
        {
            // クエストエリア選択ボタン設定
            questSelectAreaButton.SetData(questAreaModel.AliceQuestAreaMstModel.QuestAreaMstId, questAreaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo, questAreaModel.QuestAreaDataModel.AreaStatus);
            questSelectAreaCurrentButton.SetData(questAreaModel.AliceQuestAreaMstModel.QuestAreaMstId, questAreaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo, questAreaModel.QuestAreaDataModel.AreaStatus);
            // クエストステージ名設定
            SetQuestStageName(questAreaModel);
            // ボタン背景設定
            SetButtonBg(questAreaModel);
            // バッジ説明情報アイコン設定
            SetBatchIcon(questAreaModel);
            // キャラクターバッジ表示
            DisplayCharacterBatch(questAreaModel, batchEffectImageBG, batchEffectImage);
            // エリア状態アイコン表示
            DisplayIcon(questAreaModel);
        }

        /// <summary>
        /// True shows the mask and the lock key and hides the not-open label; false does the
        /// reverse.
        /// </summary>
        public void SetQuestAreaComingSoonView(bool isActive)
        {
            questAreaNotOpenValueText.gameObject.SetActive(!isActive);
            questAreaNotOpenMask.SetActive(isActive);
            questLocksKeyImage.SetActive(isActive);
        }

        private void SetBatchIcon(QuestAreaModel questAreaModel)
        {
            // Every badge part is hidden first, so non-campaign areas and unlisted campaign types
            // show no badge.
            questBatchBackgroundImage.SetActive(false);
            questBatchDropTextImage.SetActive(false);
            questBatchExpTextImage.SetActive(false);
            questBatchApTextImage.SetActive(false);

            if (!questAreaModel.IsCampaign)
            {
                return;
            }
            // Each listed campaign type shows its own label over the shared badge background.
            switch (questAreaModel.QuestCampaignMstModel.CampaignType)
            {
                case QuestCampaign.StaminaLow:
                    questBatchApTextImage.SetActive(true);
                    questBatchBackgroundImage.SetActive(true);
                    break;
                case QuestCampaign.DropRateUp:
                    questBatchDropTextImage.SetActive(true);
                    questBatchBackgroundImage.SetActive(true);
                    break;
                case QuestCampaign.ExpNumUp:
                    questBatchExpTextImage.SetActive(true);
                    questBatchBackgroundImage.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        private void SetButtonBg(QuestAreaModel questAreaModel)
        {
            // 開放状態
            if ((questAreaModel.QuestAreaDataModel.AreaStatus != QuestAreaStatus.Disable)
                && !questAreaModel.IsNewRelese)
            {
                questAreaOpenButton.SetActive(true);
                questAreaCurrentButton.SetActive(false);
                questAreaNotOpenButton.SetActive(false);
            }
            // 非開放状態
            else
            {
                questAreaOpenButton.SetActive(false);
                questAreaCurrentButton.SetActive(true);
                questAreaNotOpenButton.SetActive(true);
            }

            // The current-play background depends only on IsLastPlayArea and overrides the value
            // set just above.
            if (questAreaModel.IsLastPlayArea)
            {
                questAreaCurrentButton.SetActive(true);
            }
            else
            {
                questAreaCurrentButton.SetActive(false);
            }
        }

        private void SetQuestStageName(QuestAreaModel questAreaModel)
        {
            var stageName = questAreaModel.ButtonText;

            // The same name goes to all three label variants, so whichever background is visible
            // shows it.
            questAreaOpenValueText.text = stageName;
            questAreaCurrentValueText.text = stageName;
            questAreaNotOpenValueText.text = stageName;
        }

        private void HideAreaStatusIcon()
        {
            questChapterNewIcon.SetActive(false);
            questClearBatchTextImage.SetActive(false);
            questCompleteBatchTextImage.SetActive(false);
        }

        // 通常フィールド時のエリア状態アイコンを表示
        private void DisplayIcon(QuestAreaModel questAreaModel)
        {
            // The icons are cleared first, so any status other than New, Clear or Complete shows
            // no icon.
            HideAreaStatusIcon();

            switch (questAreaModel.QuestAreaDataModel.AreaStatus)
            {
                case QuestAreaStatus.New:
                    ShowNewIcon();
                    break;
                case QuestAreaStatus.Clear:
                    ShowClearIcon();
                    break;
                case QuestAreaStatus.Complete:
                    ShowCompleteIcon();
                    break;
            }
        }


        private void ShowNewIcon()
        {
            questChapterNewIcon.SetActive(true);
        }

        private void ShowClearIcon()
        {
            questClearBatchTextImage.SetActive(true);
        }

        private void ShowCompleteIcon()
        {
            questCompleteBatchTextImage.SetActive(true);
        }

        private void DisplayCharacterBatch(QuestAreaModel questAreaModel,GameObject batchEffectImageBG,GameObject batchEffectImage)
        {
            HideCharacterBatch();

            // バッジ非表示条件
            if (questAreaModel.AliceQuestMapMstModel.MapGroupLv != QuestLevelType.Normal)
            {
                return;
            }

            // The badge shows for the None, New and Disable statuses and stays hidden for all
            // others.
            switch (questAreaModel.QuestAreaDataModel.AreaStatus)
            {
                case QuestAreaStatus.None:
                    ShowCharacterBatch(batchEffectImageBG,batchEffectImage);
                    break;
                case QuestAreaStatus.New:
                    ShowCharacterBatch(batchEffectImageBG, batchEffectImage);
                    break;
                case QuestAreaStatus.Disable:
                    ShowCharacterBatch(batchEffectImageBG, batchEffectImage);
                    break;
            }
        }

        private void ShowCharacterBatch(GameObject batchEffectImageBG, GameObject batchEffectImage)
        {
            // The serialized view may be unassigned; in that case no badge is shown.
            if (questCharacterBatchView == null)
            {
                return;
            }
            questCharacterBatchView.Show(batchEffectImageBG,batchEffectImage);
        }

        private void HideCharacterBatch()
        {
            // This searches the subtree of the button's parent, inactive objects included, rather
            // than using the serialized field. It hides the first badge view it finds, which may
            // belong to a sibling.
            var questCharacterBatchView = transform.parent.GetComponentInChildren<QuestCharacterBatchView>(true);
            if (questCharacterBatchView == null)
            {
                return;
            }
            questCharacterBatchView.Hide();
        }
    }
}
