/*
 * Shows one character's job icon, level, limit-break count, new badge and quest special-effect
 * marker, and reports clicks and presses together with the stored CharacterModel. Initialize,
 * InitializeForGridLayout and InitializeForList prepare the view for different screens. Each of
 * them stores the model and loads the icon sprite asynchronously through CharacterAssetLoader.
 * SetQuestJoinView instead loads an icon by resource and bundle name and leaves the stored model
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.AssetBundle;
using Alice.AssetBundle.Character;
using Alice.EventHandler.Character;
using Alice.Model.Character;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Deck
{
    public class JobParts :
        BaseButton<ICharacterPartsClickEventHandler, ICharacterPartsPressEventHandler>
    {
        /// <summary>
        /// 新規獲得アイコンを表示させる日数
        /// </summary>
        private const double NewIconDay = 3d;
        
        [SerializeField]
        private Image jobImage;
        
        [SerializeField]
        private Image emptyIconImage;

        [SerializeField]
        private GameObject newIconImage;
        
        [SerializeField]
        private GameObject jobLevelTextBackgroundImage;

        [SerializeField]
        private GameObject jobLevelValueText;

        [SerializeField]
        private Text jobLevelValueTextForList;
        
        [SerializeField]
        private GameObject limitBreakIconImage;
        
        [SerializeField]
        private Text limitBreakValueText;
        
        [SerializeField]
        private JobSpecialEffectView jobSpecialEffectView;
        
        [SerializeField]
        private Image jobSpecialFrameImage;

        /// <summary>
        /// Set only by Initialize and InitializeForList. CharacterMstId reads through it, and the
        /// click and press handlers receive it, so one of those two methods has to run first.
        /// </summary>
        private CharacterModel characterModel;
        
        public int CharacterMstId
        {
            get { return characterModel.CharacterMstId; }
        }

        public void Initialize(CharacterModel characterModel, bool showLevel = false,
            List<AliceQuestAreaGroupMstModel> questAreaGroupMstModelList = null)
        {
            this.characterModel = characterModel;
            
            // Example: Level 12 and MaxLevel 50 give "JLv.12/50". showLevel only controls the
            // background behind that text.
            SetJobLevelValueNumText(characterModel.Level, characterModel.MaxLevel);

            if (jobLevelTextBackgroundImage != null)
            {
                jobLevelTextBackgroundImage.SetActive(showLevel);
            }

            // The list-style level text is hidden here; only InitializeForList shows it.
            if (jobLevelValueTextForList != null)
            {
                jobLevelValueTextForList.gameObject.SetActive(false);
            }

            SetNewIcon(false);

            // The job image is filled in the load callback, not before this method returns.
            SetImage(characterModel);
            
            //モノガタリで対象のジョブのステータス上昇表記を設定
            SetCharacterSpecialEffect(characterModel, questAreaGroupMstModelList);
        }

        private void SetCharacterSpecialEffect(CharacterModel characterModel, List<AliceQuestAreaGroupMstModel> questAreaGroupMstModelList)
        {
            //モノガタリ中（モノガタリ全編通して）上昇するジョブかどうか
            if (!CollectionUtil.IsNullOrEmpty(questAreaGroupMstModelList)
                && questAreaGroupMstModelList
                    .Where(x => x.QuestAreaType != QuestAreaType.CrossStory && x.CharacterUniqueId == characterModel.CharacterUniqueId)
                    .FirstOrDefault() != null)
            {
                if (jobSpecialEffectView != null)
                {
                    jobSpecialEffectView.SetUI(characterModel.FavoriteWeapon);
                    jobSpecialEffectView.gameObject.SetActive(true);
                }

                if (jobSpecialFrameImage != null)
                {
                    jobSpecialFrameImage.gameObject.SetActive(true);
                }
            }
            else
            {
                if (jobSpecialEffectView != null)
                {
                    jobSpecialEffectView.gameObject.SetActive(false);
                }

                if (jobSpecialFrameImage != null)
                {
                    jobSpecialFrameImage.gameObject.SetActive(false);
                }
            }
        }

        public void InitializeForGridLayout(CharacterModel characterModel)
        {
            Initialize(characterModel, true);

            // Must follow Initialize, which clears the badge. The badge shows while CreatedTime
            // plus NewIconDay (3 days) is not yet past by DateUtil.IsPastDate: a character created
            // at noon on day 0 keeps it until noon on day 3.
            if (!DateUtil.IsPastDate(characterModel.CreatedTime.AddDays(NewIconDay)))
            {
                SetNewIcon(true);
            }
        }
        
        public void InitializeForList(CharacterModel characterModel, bool showLevel = false)
        {
            // Unlike Initialize, this sets no "JLv.x/y" text and does not touch the special effect
            // view or the frame.
            this.characterModel = characterModel;

            if (jobLevelTextBackgroundImage != null)
            {
                jobLevelTextBackgroundImage.SetActive(false);
            }

            if (jobLevelValueTextForList != null)
            {
                jobLevelValueTextForList.gameObject.SetActive(showLevel);
                // Shows only the current level, for example Level 7 gives "JLv.7", with no
                // maximum.
                jobLevelValueTextForList.text = "JLv." + characterModel.Level;
            }

            SetNewIcon(false);

            SetImage(characterModel);
        }

        public void SetImage(CharacterModel characterModel = null)
        {   
            // With no model, the empty icon replaces the job image, and the new badge, the level
            // text and its background are hidden.
            if (characterModel == null)
            {
                emptyIconImage.gameObject.SetActive(true);
                jobImage.gameObject.SetActive(false);
                SetNewIcon(false);
                this.jobLevelValueText.SetActive(false);
                this.jobLevelTextBackgroundImage.SetActive(false);
                return;
            }

            AriesCoroutine.Process(
                AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(
                characterModel,
                res =>
                {
                    // The callback runs after loading finishes, so each serialized reference is
                    // checked again before it is used.
                    if (jobImage != null)
                    {
                        jobImage.sprite = res;
                        jobImage.gameObject.SetActive(true);
                    }

                    if (emptyIconImage != null)
                    {
                        emptyIconImage.gameObject.SetActive(false);
                    }

                    if (limitBreakIconImage != null)
                    {
                        // The icon appears only when LimitBreakCount is above 0, but the count
                        // text is written either way.
                        limitBreakIconImage.SetActive(characterModel.LimitBreakCount > 0);
                        limitBreakValueText.text = characterModel.LimitBreakCount.ToString();
                    }
                }
            ), null);
        }

        /// <summary>
        /// 限界突破キャラクターに選べない表示
        /// </summary>
        public void SetLimitBreakDisableColor()
        {
            jobImage.color = Color.gray;
        }

        public void SetGuildMasterView()
        {
            // Used where no job level applies: both values are 0, the badge is cleared and the
            // level background is hidden as well.
            SetJobLevelValueNumText(0, 0);
            SetNewIcon(false);
            if (this.jobLevelTextBackgroundImage != null)
            {
                this.jobLevelTextBackgroundImage.SetActive(false);
            }
        }

        /// <summary>
        /// クエスト参加で選ばれたキャラの表示
        /// </summary>
        public void SetQuestJoinView(QuestFriendModel questFriendModel)
        {   
            // Sets the text without changing its active state; "#,0" adds thousands separators to
            // large levels.
            this.jobLevelValueText.GetComponent<Text>().text = "JLv." + questFriendModel.QuestFriendDataModel.CharacterLevel.ToString("#,0") ;
            SetNewIcon(false);
            AriesCoroutine.Process(
                AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(
                    questFriendModel.ResourceName,
                    questFriendModel.AssetBundleName,
                    res =>
                    {
                        if (this.jobImage == null)
                        {
                            return;
                        }

                        // A null sprite leaves the current image in place.
                        if (res == null)
                        {
                            return;
                        }

                        this.jobImage.sprite = res;
                        this.jobImage.gameObject.SetActive(true);
                    }
                ), null);
        }
        
        /// <summary>
        /// Newアイコンの表示設定
        /// </summary>
        private void SetNewIcon(bool isNew)
        {
            newIconImage.SetActive(isNew);
        }

        private void SetJobLevelValueNumText(int jobLevelValueNum, int jobMaxLevelValueNum)
        {
            // A negative level only logs an error and leaves the old text. A level of 0 hides the
            // text, and a later positive level shows it again.
            if (jobLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            this.jobLevelValueText.SetActive(jobLevelValueNum > 0);

            this.jobLevelValueText.GetComponent<Text>().text = "JLv." + jobLevelValueNum + "/" + jobMaxLevelValueNum;
        }

        public override void ExecuteClick(ICharacterPartsClickEventHandler controller)
        {
            // Passes the model from the last Initialize or InitializeForList call;
            // SetQuestJoinView does not change it.
            controller.OnClickCharacter(characterModel);
        }

        public override void ExecutePress(ICharacterPartsPressEventHandler controller)
        {
            controller.OnPressCharacter(characterModel);
        }
    }
}
