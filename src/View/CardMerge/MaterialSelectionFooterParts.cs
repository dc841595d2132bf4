/*
 * Drives the footer of the material selection screen. It shows either the merge panels or the
 * limit-break panel, fills level, experience, skill and cost values from a card and its pre-merge
 * preview, and animates the gauges, the medal display and the expandable option area with DOTween.
 * The page type, set by one of the two Initialize methods, decides which skill rows
 * SetPreMergeData fills and which layout OnMaterialSelectionDetailView opens to. isShowOption, set
 * by that detail toggle, decides whether new preview data animates the gauges or sets them at
 * once. Each tween is kept in a field and cleared on completion, so later calls can kill it or
 * refuse to start another.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using Alice.Model;
using Alice.Model.Card;
using Alice.Model.CardMerge;
using Boomlagoon.JSON;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材選択画面-下部パーツ.
    /// </summary>
    public class MaterialSelectionFooterParts : MonoBehaviour
    {

        /// <summary>
        /// Its height, together with the scroll view height, the option area height and the Y
        /// positions of several panels, switches between a closed layout and per-page open layouts.
        /// The closed values appear both in InitializeMaterialSelectionDetailView and in the closed
        /// branch of OnMaterialSelectionDetailView, so change them together.
        /// </summary>
        [SerializeField]
        private RectTransform commonBackgroundShadeTransfrom = null;

        [SerializeField]
        private RectTransform scrollGrow002Image = null;

        [SerializeField]
        private RectTransform scrollView = null;



        /// <summary>
        /// Hidden on limit-break pages by SetLimitBreakParts, and moved up when the option area
        /// opens.
        /// </summary>
        [SerializeField]
        [Header("リセット、オススメボタン")]
        private GameObject materialSelectionButtonParts = null;

        [SerializeField]
        private GameObject moneyExperienceParts = null;

        [SerializeField]
        private GameObject cardLevelParts = null;

        [SerializeField]
        private GameObject cardMergeEnableButton = null;

        [SerializeField]
        private GameObject cardMergeDisableButton = null;

        [SerializeField]
        private GameObject weaponCardSkillParts = null;

        [SerializeField]
        private GameObject protectorCardSkillParts = null;

        /// <summary>
        /// When closed, its alpha and height are 0. When open, its alpha is 1 and its height
        /// depends on the page. The whole object is deactivated on limit-break pages.
        /// </summary>
        [SerializeField]
        private CanvasGroup optionParts = null;

        /// <summary>
        /// Its alpha is written by two separate tweens: MedalViewAnimation on limit-break pages,
        /// and OnMaterialSelectionDetailView for the open layout of merge pages.
        /// </summary>
        [SerializeField]
        private CanvasGroup medalValueParts = null;

        [Header("ボタン")]
        [SerializeField]
        private GameObject confirmOnButton = null;

        [SerializeField]
        private GameObject confirmOffButton = null;

        [Header("レベル")]
        [SerializeField]
        private LevelValue levelValue = null;

        [SerializeField]
        private LevelMaxValue levelMaxValue = null;

        [SerializeField]
        [Header("合成後レベル")]
        private AfterLevelValue afterLevelValue = null;

        [SerializeField]
        private AfterLevelMaxValue afterLevelMaxValue = null;

        [SerializeField]
        [Header("次の経験値")]
        private NextLevelExpValue nextLevelExpValue = null;

        [SerializeField]
        private ExperienceGauge experienceGauge = null;

        /// <summary>
        /// Active only on limit-break pages. Its FooterLimitBreakParts component receives the gold
        /// cost and the break count.
        /// </summary>
        [SerializeField]
        [Header("限界突破")]
        private GameObject footerLimitBreakParts = null;

        [SerializeField]
        [Header("モノガタリスキル")]
        private QuestSkillNameValue questSkillNameValue = null;

        [SerializeField]
        private QuestSkillLevelValue questSkillLevelValue = null;

        [SerializeField]
        private QuestSkillMaxLevelValue questSkillMaxLevelValue = null;

        [SerializeField]
        private ExpPercentageGauge questSkillExpGauge = null;

        [Header("モノガタリ補助スキル")]
        [SerializeField]
        private ProtectorSkillNameValue protectorSkillNameValue = null;

        [SerializeField]
        private ProtectorSkillLevelValue protectorSkillLevelValue = null;

        [SerializeField]
        private ProtectorSkillMaxLevelValue protectorSkillMaxLevelValue = null;

        [SerializeField]
        private ProtectorSkillExpGauge protectorSkillExpGauge = null;

        [SerializeField]
        [Header("コロシアムスキル")]
        private GvgSkillNameValue gvgSkillNameValue = null;

        [SerializeField]
        private GvgSkillLevelValue gvgSkillLevelValue = null;

        [SerializeField]
        private GvgSkillMaxLevelValue gvgSkillMaxLevelValue = null;

        [SerializeField]
        private GvgSkillExpGauge gvgSkillExpGauge = null;

        [SerializeField]
        [Header("コロシアム補助スキル")]
        private GvgSupportSkillNameValue gvgSupportSkillNameValue = null;

        [SerializeField]
        private GvgSupportSkillLevelValue gvgSupportSkillLevelValue = null;

        [SerializeField]
        private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue = null;

        [SerializeField]
        private GvgSupportSkillExpGauge gvgSupportSkillExpGauge = null;

        [SerializeField]
        [Header("経験値、コスト")]
        private ExperienceValue experienceValue = null;

        [SerializeField]
        private CostMoneyValue costMoneyValue = null;

        [SerializeField]
        [Header("獲得メダル")]
        private MedalValue medalValue = null;

        /// <summary>
        /// Limit-break types use footerLimitBreakParts. The three merge types differ in which skill
        /// panel is shown and in how tall the option area opens.
        /// </summary>
        public enum PageType
        {
            MergeWeapon,
            MergeProtector,
            MergeArt,
            LimitBreakWeapon,
            LimitBreakArt,
        }

        /// <summary>
        /// Stays MergeWeapon until an Initialize method runs. SetMergeData, MergeGaugeAnimation,
        /// MedalViewAnimation and OnMaterialSelectionDetailView all branch on it.
        /// </summary>
        private PageType pageType = PageType.MergeWeapon;

        /// <summary>
        /// Non-null while the option area is tweening. OnMaterialSelectionDetailView ignores calls
        /// until the completion callback sets this back to null.
        /// </summary>
        private Tween changeMaterialSelectionDetailTweener = null;

        /// <summary>
        /// Kept so that a new preview can kill the gauge tween still running from the previous one.
        /// </summary>
        private Tween gaugeAnimationTweener = null;

        private Tween medalAnimationTweener = null;

        /// <summary>
        /// Records whether the medal display was last faded in, so a fade starts only when the
        /// shown state has to change.
        /// </summary>
        private bool isMedalView = false;
        /// <summary>
        /// True while the option area is open. It is written only by OnMaterialSelectionDetailView
        /// and InitializeMaterialSelectionDetailView.
        /// </summary>
        private bool isShowOption = false;


        /// <summary>
        /// 進化画面用に初期化.
        /// </summary>
        /// <param name="pageType">ページタイプ.</param>
        public void InitializeForCardMerge(PageType pageType)
        {
            // Stored first because SetMergeData and the detail layout read it later. Each skill
            // panel is shown only for its own page type, so MergeArt shows neither.
            this.pageType = pageType;
            SetMoneyValueText(0);
            SetCardLevelParts(true);
            SetWeaponCardSkillParts(pageType == PageType.MergeWeapon);
            SetProtectorCardSkillParts(pageType == PageType.MergeProtector);
            // Reactivates the panels that a previous limit-break setup hid, then snaps the option
            // area back to its closed layout.
            SetLimitBreakParts(false);
            InitializeMaterialSelectionDetailView();
        }

        /// <summary>
        /// 限界突破画面用に初期化.
        /// </summary>
        public void InitializeForLimitBreak(int costGold, int limitBreakCount)
        {
            // Limit-break setup records LimitBreakWeapon, one of the two types MedalViewAnimation
            // accepts. The option area layout is not reset here.
            pageType = PageType.LimitBreakWeapon;
            SetLimitBreakParts(true);
            // FooterLimitBreakParts must sit on the same GameObject as footerLimitBreakParts,
            // because GetComponent returns null otherwise.
            footerLimitBreakParts.GetComponent<FooterLimitBreakParts>().Initialize(costGold, limitBreakCount);
        }

        /// <summary>
        /// Public entry point for each new preview. All the work is done in SetMergeData.
        /// </summary>
        public void SetPreMergeData(CardModel baseCardModel, CardPreMergeDataModel preMergeDataModel)
        {
            SetMergeData(baseCardModel, preMergeDataModel);
        }

        private void SetMergeData(CardModel baseCardModel, CardPreMergeDataModel preMergeDataModel)
        {
            SetExperienceValueText(preMergeDataModel.AdditionalExp);

            // The current level counts as max when it equals MaxLevel. The after-level view is
            // given both the preview level and the current level.
            levelValue.SetLevelValueView(baseCardModel.Level, baseCardModel.Level == baseCardModel.MaxLevel);
            levelMaxValue.SetLevelMaxValueView(baseCardModel.MaxLevel);
            afterLevelValue.SetAfterLevelValueView(preMergeDataModel.Level, baseCardModel.Level, "382F28");
            afterLevelMaxValue.SetAfterLevelMaxValueView(baseCardModel.MaxLevel);

            nextLevelExpValue.SetNextLevelExpValueView(preMergeDataModel.AfterLevelupExp);
            // This max flag uses the preview level, so a preview that reaches MaxLevel is marked
            // even while the card is still below it.
            experienceGauge.SetExpPercentGaugeText(preMergeDataModel.AfterExpPercent, preMergeDataModel.Level == baseCardModel.MaxLevel);

            // Only MergeWeapon and MergeProtector fill skill rows; MergeArt and limit-break pages
            // skip both branches. A skill whose preview level differs from the current one goes
            // through the After setter instead of the plain one.
            if (pageType == PageType.MergeWeapon)
            {
                questSkillNameValue.SetQuestSkillNameValueView(baseCardModel.QuestSkillName);
                if (baseCardModel.QuestSkillLevel == preMergeDataModel.QuestSkillLevel)
                {
                    questSkillLevelValue.SetQuestSkillLevelValueView(preMergeDataModel.QuestSkillLevel);
                }
                else
                {
                    questSkillLevelValue.SetAfterQuestSkillLevelValueText(preMergeDataModel.QuestSkillLevel);
                }
                questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(baseCardModel.QuestSkillMaxLevel);

                gvgSkillNameValue.SetGvgSkillNameValueView(baseCardModel.FrontSkillName);
                if (baseCardModel.FrontSkillLevel == preMergeDataModel.FrontSkillLevel)
                {
                    gvgSkillLevelValue.SetGvgSkillLevelValueView(preMergeDataModel.FrontSkillLevel);
                }
                else
                {
                    gvgSkillLevelValue.SetAfterGvgSkillLevelValueText(preMergeDataModel.FrontSkillLevel);
                }
                gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(baseCardModel.FrontSkillMaxLevel);

                gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView(baseCardModel.AutoSkillName);
                if (baseCardModel.AutoSkillLevel == preMergeDataModel.AutoSkillLevel)
                {
                    gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(preMergeDataModel.AutoSkillLevel);
                }
                else
                {
                    gvgSupportSkillLevelValue.SetAfterGvgSupportSkillLevelValueText(preMergeDataModel.AutoSkillLevel);
                }
                gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(baseCardModel.AutoSkillMaxLevel);

                // Only the quest skill gauge gets a max flag. The two gvg gauges take just a
                // percentage.
                questSkillExpGauge.SetQuestSkillExpPercentGaugeText(preMergeDataModel.QuestSkillExpPercent, preMergeDataModel.QuestSkillLevel == baseCardModel.QuestSkillMaxLevel);
                gvgSkillExpGauge.SetGvgSkillExpPercentGaugeText(preMergeDataModel.FrontSkillExpPercent);
                gvgSupportSkillExpGauge.SetGvgSupportSkillExpPercentGaugeText(preMergeDataModel.AutoSkillExpPercent);
            }
            else if (pageType == PageType.MergeProtector)
            {
                protectorSkillNameValue.SetProtectorSkillNameValueView(baseCardModel.ProtectorSkillName);
                if (baseCardModel.ProtectorSkillLevel == preMergeDataModel.ProtectorSkillLevel)
                {
                    protectorSkillLevelValue.SetProtectorSkillLevelValueView(preMergeDataModel.ProtectorSkillLevel);
                }
                else
                {
                    protectorSkillLevelValue.SetAfterProtectorSkillLevelValueText(preMergeDataModel.ProtectorSkillLevel);
                }
                protectorSkillMaxLevelValue.SetProtectorSkillMaxLevelValueView(baseCardModel.ProtectorSkillMaxLevel);

                protectorSkillExpGauge.SetProtectorSkillExpPercentGaugeText(preMergeDataModel.ProtectorSkillExpPercent);
            }

            // While the option area is open, the bars animate from their current values. While it
            // is closed, they jump straight to the preview values.
            if (isShowOption)
            {
                MergeGaugeAnimation(preMergeDataModel);
            }
            else
            {
                experienceGauge.SetExpPercentGaugeBar(preMergeDataModel.AfterExpPercent, preMergeDataModel.Level == baseCardModel.MaxLevel);
                if (pageType == PageType.MergeWeapon)
                {
                    questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(preMergeDataModel.QuestSkillExpPercent, preMergeDataModel.QuestSkillLevel == baseCardModel.QuestSkillMaxLevel);
                    gvgSkillExpGauge.SetGvgSkillExpPercentGaugeBar(preMergeDataModel.FrontSkillExpPercent);
                    gvgSupportSkillExpGauge.SetGvgSupportSkillExpPercentGaugeBar(preMergeDataModel.AutoSkillExpPercent);
                }
                else if (pageType == PageType.MergeProtector)
                {
                    protectorSkillExpGauge.SetProtectorSkillExpPercentGaugeBar(preMergeDataModel.ProtectorSkillExpPercent);
                }
            }
        }

        /// <summary>
        /// Tweens a factor from 0 to 1 over 0.2 s. On each update every relevant bar is set to
        /// start + floor((target − start) × factor), where start is the bar's PercentageValue read
        /// before the tween. Example: start 40, target 90 and factor 0.5 give 65. Start 90, target
        /// 20 and factor 0.55 give 90 + floor(−38.5) = 51.
        /// </summary>
        private void MergeGaugeAnimation(CardPreMergeDataModel preMergeDataModel)
        {
            // Killing the earlier tween first keeps two tweens from writing the same bars. The new
            // start values are then read from wherever it stopped.
            if (gaugeAnimationTweener != null)
            {
                gaugeAnimationTweener.Kill();
                gaugeAnimationTweener = null;
            }
            // All five start values are read, even when the page type uses fewer of them.
            int expBeforePercent = experienceGauge.PercentageValue;
            int questSkillExpBeforePercent = questSkillExpGauge.PercentageValue;
            int gvgSkillExpBeforePercent = gvgSkillExpGauge.PercentageValue;
            int gvgSupportSkillExpBeforePercent = gvgSupportSkillExpGauge.PercentageValue;
            int protectorSkillExpBeforePercent = protectorSkillExpGauge.PercentageValue;
            gaugeAnimationTweener = DOTween.To(
                () => 0f,
                value =>
                {
                    int expPercent = expBeforePercent + Mathf.FloorToInt((preMergeDataModel.AfterExpPercent - expBeforePercent) * value);
                    // Unlike the non-animated path, this max flag is true only when the
                    // interpolated percentage is exactly 100, not when the level equals MaxLevel.
                    experienceGauge.SetExpPercentGaugeBar(expPercent, expPercent == 100);
                    if (pageType == PageType.MergeWeapon)
                    {
                        int questSkillExpPercent = questSkillExpBeforePercent + Mathf.FloorToInt((preMergeDataModel.QuestSkillExpPercent - questSkillExpBeforePercent) * value);
                        int gvgSkillExpPercent = gvgSkillExpBeforePercent + Mathf.FloorToInt((preMergeDataModel.FrontSkillExpPercent - gvgSkillExpBeforePercent) * value);
                        int gvgSupportSkillExpPercent = gvgSupportSkillExpBeforePercent + Mathf.FloorToInt((preMergeDataModel.AutoSkillExpPercent - gvgSupportSkillExpBeforePercent) * value);
                        questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(questSkillExpPercent, questSkillExpPercent == 100);
                        gvgSkillExpGauge.SetGvgSkillExpPercentGaugeBar(gvgSkillExpPercent);
                        gvgSupportSkillExpGauge.SetGvgSupportSkillExpPercentGaugeBar(gvgSupportSkillExpPercent);
                    }
                    else if (pageType == PageType.MergeProtector)
                    {
                        int protectorSkillExpPercent = protectorSkillExpBeforePercent + Mathf.FloorToInt((preMergeDataModel.ProtectorSkillExpPercent - protectorSkillExpBeforePercent) * value);
                        protectorSkillExpGauge.SetProtectorSkillExpPercentGaugeBar(protectorSkillExpPercent);
                    }
                }, 1f, 0.2f
            ).OnComplete(
                () =>
                {
                    gaugeAnimationTweener = null;
                }
            );
        }

        /// <summary>
        /// Fades the medal display in when a positive count arrives while it is hidden, and out
        /// when the count drops to 0 while it is shown. Every other call returns early, including
        /// all calls on merge pages. Example: hidden with medal 5 flips isMedalView to true and
        /// tweens alpha toward 1 over 0.2 s.
        /// </summary>
        private void MedalViewAnimation(int medal)
        {
            if (isMedalView && medal > 0)
                return;
            if (!isMedalView && medal == 0)
                return;
            if (pageType != PageType.LimitBreakWeapon && pageType != PageType.LimitBreakArt)
                return;
            // Kills the running fade before toggling, so two fades never drive the alpha at once.
            if (medalAnimationTweener != null)
            {
                medalAnimationTweener.Kill();
                medalAnimationTweener = null;
            }

            isMedalView = !isMedalView;
            float targetAlpha = isMedalView == false ? 0f : 1f;

            // The getter reads the current alpha, so a fade that was interrupted continues from
            // where it stopped instead of snapping.
            medalAnimationTweener = DOTween.To(
                () => medalValueParts.alpha,
                value => medalValueParts.alpha = value,
                targetAlpha, 0.2f
            ).OnComplete
            ( () =>
                {
                    medalAnimationTweener = null;
                }
            );
        }

        /// <summary>
        /// 経験値テキストを設定.
        /// </summary>
        /// <param name="additionalExp">経験値.</param>
        public void SetExperienceValueText(int additionalExp)
        {
            experienceValue.SetExperienceValueView(additionalExp);
        }

        /// <summary>
        /// 合成コストのテキストを設定.
        /// </summary>
        /// <param name="money">消費コスト.</param>
        public void SetMoneyValueText(int money)
        {
            costMoneyValue.SetMoneyValueView(money);
        }

        /// <summary>
        /// 獲得メダル数のテキストを設定.
        /// </summary>
        /// <param name="medal">獲得メダル数.</param>
        public void SetMedalCountValueText(int medal)
        {
            // The number is written before the fade is decided, so the text is already current
            // when it becomes visible.
            medalValue.SetMedalValueView(medal);
            MedalViewAnimation(medal);
        }

        /// <summary>
        /// 限界突破パーツの設定.
        /// </summary>
        /// <param name="isLimitBreakType">限界突破画面用.</param>
        public void SetLimitBreakParts(bool isLimitBreakType)
        {
            // Shows the merge panels and the limit-break panel as opposites of one flag.
            optionParts.gameObject.SetActive(!isLimitBreakType);
            cardLevelParts.SetActive(!isLimitBreakType);
            materialSelectionButtonParts.SetActive(!isLimitBreakType);
            moneyExperienceParts.SetActive(!isLimitBreakType);
            footerLimitBreakParts.SetActive(isLimitBreakType);
        }

        /// <summary>
        /// Snaps the option area to its closed layout without animation and marks it closed. These
        /// numbers must match the closed branch of OnMaterialSelectionDetailView, because that
        /// tween starts from the current values.
        /// </summary>
        public void InitializeMaterialSelectionDetailView()
        {
            confirmOnButton.SetActive(true);
            confirmOffButton.SetActive(false);
            isShowOption = false;
            commonBackgroundShadeTransfrom.sizeDelta = new Vector2(1510f, 752.3f);
            materialSelectionButtonParts.GetComponent<RectTransform>().localPosition = new Vector2(0f, 0f);
            moneyExperienceParts.GetComponent<RectTransform>().localPosition = new Vector2(-0.1f, -381.4f);
            scrollView.sizeDelta = new Vector2(670f, 750f);
            optionParts.GetComponent<RectTransform>().sizeDelta = new Vector2(670f, 0f);
            optionParts.alpha = 0f;
            medalValue.GetComponent<RectTransform>().localPosition = new Vector2(335f, -300f);
            medalValueParts.alpha = 0f;
        }

        /// <summary>
        /// 素材詳細表示.
        /// </summary>
        public void OnMaterialSelectionDetailView(bool isMaterialSelection)
        {
            // A toggle that arrives mid-tween is dropped, not queued, so the confirm buttons and
            // isShowOption stay in step with the layout being animated.
            if (changeMaterialSelectionDetailTweener != null)
                return;

            confirmOnButton.SetActive(!isMaterialSelection);
            confirmOffButton.SetActive(isMaterialSelection);

            // Start values are captured from the live layout, so the tween begins wherever the
            // previous one ended.
            Vector2 bsSize = commonBackgroundShadeTransfrom.sizeDelta;
            Vector2 msbpPos = materialSelectionButtonParts.GetComponent<RectTransform>().localPosition;
            Vector2 mepPos = moneyExperienceParts.GetComponent<RectTransform>().localPosition;
            Vector2 svSize = scrollView.sizeDelta;
            Vector2 opSize = optionParts.GetComponent<RectTransform>().sizeDelta;
            float opAlpha = optionParts.alpha;
            Vector2 mvPos = medalValue.GetComponent<RectTransform>().localPosition;
            float mvAlpha = medalValueParts.alpha;


            Vector2 bsSizeTarget = Vector2.zero;
            Vector2 msbpPosTarget = Vector2.zero;
            Vector2 mepPosTarget = Vector2.zero;
            Vector2 svSizeTarget = Vector2.zero;
            Vector2 opSizeTarget = Vector2.zero;
            float opAlphaTarget = 0f;
            Vector2 mvPosTarget = Vector2.zero;
            float mvAlphaTarget = 0f;

            // Set before the tween starts, so SetPreMergeData called during the 0.2 s animation
            // already treats the area as open.
            isShowOption = isMaterialSelection;

            // Open targets depend on the page. The option area is 210 high for weapon, 120 for
            // protector and 60 for art, and the button parts and background move by 10 more than
            // that. Example: weapon moves the button parts from 0 to 220 and shrinks the
            // background from 752.3 to 532.3. The medal display is faded in only for weapon and
            // art.
            if (isMaterialSelection)
            {
                if (pageType == PageType.MergeWeapon)
                {
                    bsSizeTarget = new Vector2(1510f, 532.3f);
                    msbpPosTarget = new Vector2(0f, 220f);
                    mepPosTarget = new Vector2(3.1f, -162f);
                    svSizeTarget = new Vector2(670f, 528.5f);
                    opSizeTarget = new Vector2(670f, 210f);
                    mvPosTarget = new Vector2(335f, -80f);
                    mvAlphaTarget = 1f;
                }
                else if (pageType == PageType.MergeProtector)
                {
                    bsSizeTarget = new Vector2(1510f, 627.3f);
                    msbpPosTarget = new Vector2(0f, 125f);
                    mepPosTarget = new Vector2(3.1f, -257f);
                    svSizeTarget = new Vector2(670f, 623.5f);
                    opSizeTarget = new Vector2(670f, 120f);
                    mvPosTarget = new Vector2(335f, -170f);
                    mvAlphaTarget = 0f;
                }
                else if (pageType == PageType.MergeArt)
                {
                    bsSizeTarget = new Vector2(1510f, 687.3f);
                    msbpPosTarget = new Vector2(0f, 65f);
                    mepPosTarget = new Vector2(3.1f, -317f);
                    svSizeTarget = new Vector2(670f, 683.5f);
                    opSizeTarget = new Vector2(670f, 60f);
                    mvPosTarget = new Vector2(335f, -230f);
                    mvAlphaTarget = 1f;
                }
                // Opening always fades the option area fully in, whatever the page.
                opAlphaTarget = 1f;
            }
            else
            {
                // Closed layout, the same values that InitializeMaterialSelectionDetailView sets
                // directly.
                bsSizeTarget = new Vector2(1510f, 752.3f);
                msbpPosTarget = new Vector2(0f, 0f);
                mepPosTarget = new Vector2(-0.1f, -381.4f);
                svSizeTarget = new Vector2(670f, 750f);
                opSizeTarget = new Vector2(670f, 0f);
                opAlphaTarget = 0f;
                mvPosTarget = new Vector2(335f, -300f);
                mvAlphaTarget = 0f;
            }
            // Only Y is interpolated; X is taken from the target on every update. Example: the
            // background going from 752.3 to weapon's 532.3 has a difference of −220, so its
            // height is 642.3 at factor 0.5.
            float bsSizeDiffY = bsSizeTarget.y - bsSize.y;
            float msbpPosDiffY = msbpPosTarget.y - msbpPos.y;
            float mepPosDiffY = mepPosTarget.y - mepPos.y;
            float svSizeDiffY = svSizeTarget.y - svSize.y;
            float opSizeDiffY = opSizeTarget.y - opSize.y;
            float opAlphaDiff = opAlphaTarget - opAlpha;
            float mvPosDiffY = mvPosTarget.y - mvPos.y;
            float mvAlphaDiff = mvAlphaTarget - mvAlpha;

            changeMaterialSelectionDetailTweener = DOTween.To(
                () => 0f,
                value =>
                {
                    commonBackgroundShadeTransfrom.sizeDelta = new Vector2(bsSizeTarget.x, bsSize.y + bsSizeDiffY * value);
                    materialSelectionButtonParts.GetComponent<RectTransform>().localPosition = new Vector2(msbpPosTarget.x, msbpPos.y + msbpPosDiffY * value);
                    moneyExperienceParts.GetComponent<RectTransform>().localPosition = new Vector2(mepPosTarget.x, mepPos.y + mepPosDiffY * value);
                    scrollView.sizeDelta = new Vector2(svSizeTarget.x, svSize.y + svSizeDiffY * value);
                    optionParts.GetComponent<RectTransform>().sizeDelta = new Vector2(opSizeTarget.x, opSize.y + opSizeDiffY * value);
                    optionParts.alpha = opAlpha + opAlphaDiff * value;
                    medalValue.GetComponent<RectTransform>().localPosition = new Vector2(mvPosTarget.x, mvPos.y + mvPosDiffY * value);
                    medalValueParts.alpha = mvAlpha + mvAlphaDiff * value;
                }, 1f, 0.2f
            ).OnComplete
            (
                () =>
                {
                    // Clearing the field here is what lets OnMaterialSelectionDetailView accept
                    // the next toggle.
                    changeMaterialSelectionDetailTweener = null;
                }
            );
        }



        /// <summary>
        /// 素材選択確定状態の設定.
        /// </summary>
        /// <param name="isConfirm">素材選択状態.</param>
        public void SetCardConfirmOnButton(bool isConfirm)
        {
            // Shows exactly one of the two confirm buttons. OnMaterialSelectionDetailView sets the
            // same pair inverted from its own argument.
            confirmOnButton.SetActive(isConfirm);
            confirmOffButton.SetActive(!isConfirm);
        }

        /// <summary>
        /// カードレベルパーツの設定.
        /// </summary>
        /// <param name="isCardLevel">カードレベル状態.</param>
        private void SetCardLevelParts(bool isCardLevel)
        {
            cardLevelParts.SetActive(isCardLevel);
        }

        /// <summary>
        /// 武器カードスキルパーツの設定.
        /// </summary>
        /// <param name="isWeaponCardSkill">武器カードスキル.</param>
        private void SetWeaponCardSkillParts(bool isWeaponCardSkill)
        {
            weaponCardSkillParts.SetActive(isWeaponCardSkill);
        }

        /// <summary>
        /// 防具装飾品カードスキルパーツの設定.
        /// </summary>
        /// <param name="isProtectorCardSkill">防具装飾品カードスキル.</param>
        private void SetProtectorCardSkillParts(bool isProtectorCardSkill)
        {
            protectorCardSkillParts.SetActive(isProtectorCardSkill);
        }

        /// <summary>
        /// カード進化のボタンの設定.
        /// </summary>
        /// <param name="isSetCardMerge">カード進化.</param>
        public void SetCardMergeButton(bool isSetCardMerge)
        {
            // Exactly one of the enable and disable buttons is active after this call.
            cardMergeEnableButton.SetActive(isSetCardMerge);
            cardMergeDisableButton.SetActive(!isSetCardMerge);
        }

        /// <summary>
        /// 素材選択数のテキストを設定.
        /// </summary>
        /// <param name="materialSelectCountValue">素材選択数.</param>
        /// <param name="materialSelectCountMaxValue">素材選択数最大値.</param>
        public void SetMaterialCountValueText(int materialSelectCountValue, int materialSelectCountMaxValue)
        {
        }
    }
}
