/*
 * Switches parts of the card merge and limit-break confirmation popup on and off, by card type and
 * by before/after state. Each public OnSet… method makes two calls. The first is always
 * SetCardTypeSkillView with a type index (0, 1 or 2), which chooses the skill rows. The second
 * chooses one of three views: the post-merge values through SetAfterCardMergePopupView, the
 * post-limit-break maximums through SetAfterLimitBreakPopupView, or the evolution skill details
 * through SetEvolutionWeponTypeView. Each setter only touches its own group of objects, so objects
 * from a group not called keep the state from earlier calls. Start applies the evolution summon
 * layout as the default.
 */
using UnityEngine;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// カード合成確認ポップアップのパーツ制御
    /// </summary>
    public class CardMergeConfirmParts : MonoBehaviour
    {
        /// <summary>
        /// クエストスキルパーツ
        /// </summary>
        [SerializeField]
        [Header("モノガタリスキル")]
        private GameObject questSkillParts;

        /// <summary>
        /// クエスト補助スキルパーツ
        /// </summary>
        [Header("クエスト補助スキル")]
        [SerializeField]
        private GameObject questSupportSkillParts;

        /// <summary>
        /// コロシアムスキルパーツ
        /// </summary>
        [SerializeField]
        [Header("コロシアムスキル")]
        private GameObject gvgSkillParts;

        /// <summary>
        /// コロシアム補助スキルパーツ
        /// </summary>
        [SerializeField]
        [Header("コロシアム補助スキル")]
        private GameObject gvgSupportSkillParts;

        /// <summary>
        /// 句読点ライン001
        /// </summary>
        [SerializeField]
        private GameObject punctuationLine001;

        /// <summary>
        /// 句読点ライン002
        /// </summary>
        [SerializeField]
        private GameObject punctuationLine002;

        /// <summary>
        /// 合成ポップアップ：後レベル（数値）
        /// </summary>
        [SerializeField]
        [Header("合成後ステータス")]
        private GameObject afterLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後レベル
        /// </summary>
        [SerializeField]
        private GameObject afterLevelText;

        /// <summary>
        /// 合成ポップアップ：後レベル最大値
        /// </summary>
        [SerializeField]
        private GameObject afterLevelMaxValueText;

        /// <summary>
        /// 合成ポップアップ：後攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterAttackPowerValueText;

        /// <summary>
        /// 合成ポップアップ：後防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterDefencePowerValueText;

        /// <summary>
        /// 合成ポップアップ：後魔法攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterMagicAttackPowerValueText;

        /// <summary>
        /// 合成ポップアップ：後魔法防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterMagicDefencePowerValueText;

        /// <summary>
        /// 合成ポップアップ：後モノガタリスキルレベル最大値
        /// </summary>
        [SerializeField]
        [Header("合成後モノガタリスキル")]
        private GameObject afterQuestSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後モノガタリスキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSkillLevelText;

        /// <summary>
        /// 合成ポップアップ：後モノガタリスキルレベル見出し
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSkillLevelHeadingText;

        /// <summary>
        /// 合成ポップアップ：後モノガタリスキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSkillLevelValueText;

        /// <summary>
        /// 合成ポップアップ：合成後モノガタリスキルゲージ
        /// </summary>
        [SerializeField]
        private GameObject questSkillGauge;

        /// <summary>
        /// 合成ポップアップ：後クエスト補助スキルレベル最大値
        /// </summary>
        [SerializeField]
        [Header("合成後モノガタリ補助スキル")]
        private GameObject afterQuestSupportSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後クエスト補助スキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSupportSkillLevelText;

        /// <summary>
        /// 合成ポップアップ：後クエスト補助スキルレベル見出し
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSupportSkillLevelHeadingText;

        /// <summary>
        /// 合成ポップアップ：後クエスト補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSupportSkillLevelValueText;

        /// <summary>
        /// 合成ポップアップ：合成後クエスト補助スキルゲージ
        /// </summary>
        [SerializeField]
        private GameObject questSupportSkillGauge;

        /// <summary>
        /// 合成ポップアップ：後コロシアムスキルレベル最大値
        /// </summary>
        [SerializeField]
        [Header("合成後コロシアムスキル")]
        private GameObject afterGvgSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後コロシアムスキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSkillLevelText;

        /// <summary>
        /// 合成ポップアップ：後コロシアムスキルレベル見出し
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSkillLevelHeadingText;

        /// <summary>
        /// 合成ポップアップ：後コロシアムスキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSkillLevelValueText;

        /// <summary>
        /// 合成ポップアップ：合成後コロシアムスキルゲージ
        /// </summary>
        [SerializeField]
        private GameObject gvgSkillGauge;

        /// <summary>
        /// 合成ポップアップ：後コロシアム補助スキルレベル最大値
        /// </summary>
        [SerializeField]
        [Header("合成後コロシアム補助スキル")]
        private GameObject afterGvgSupportSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後コロシアム補助スキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSupportSkillLevelText;

        /// <summary>
        /// 合成ポップアップ：後コロシアム補助スキルレベル見出し
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSupportSkillLevelHeadingText;

        /// <summary>
        /// 合成ポップアップ：後コロシアム補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSupportSkillLevelValueText;

        /// <summary>
        /// 合成ポップアップ：合成後コロシアム補助スキルゲージ
        /// </summary>
        [SerializeField]
        private GameObject gvgSupportSkillGauge;

        /// <summary>
        /// 合成ポップアップ：後レベル最大値
        /// </summary>
        [SerializeField]
        [Header("限界突破後最大ステータス")]
        private GameObject afterLimitBreakMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakMaxAttackPowerValueText;

        /// <summary>
        /// 合成ポップアップ：後防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakMaxDefencePowerValueText;

        /// <summary>
        /// 合成ポップアップ：後魔法攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakMaxMagicAttackPowerValueText;

        /// <summary>
        /// 合成ポップアップ：後魔法防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakMaxMagicDefencePowerValueText;

        /// <summary>
        /// 合成ポップアップ：後モノガタリスキルレベル
        /// </summary>
        [SerializeField]
        [Header("限界突破後最大スキルレベル")]
        private GameObject afterLimitBreakQuestSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後クエスト補助スキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakQuestSupportSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後コロシアムスキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakGvgSkillMaxLevelValueText;

        /// <summary>
        /// 合成ポップアップ：後コロシアム補助スキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterLimitBreakGvgSupportSkillMaxLevelValueText;

        /// <summary>
        /// モノガタリスキル持続時間部分
        /// </summary>
        [Header("進化合成時モノガタリスキル")]
        [SerializeField]
        private GameObject questSkillDurationTime;

        /// <summary>
        /// モノガタリ詠唱時間部分
        /// </summary>
        [SerializeField]
        private GameObject questSkillLeadTime;

        /// <summary>
        /// モノガタリ射程部分
        /// </summary>
        [SerializeField]
        private GameObject questSkillAttackRange;

        /// <summary>
        /// コロシアムスキル持続時間部分
        /// </summary>
        [Header("進化合成時コロシアムスキル")]
        [SerializeField]
        private GameObject gvgSkillDurationTime;

        /// <summary>
        /// コロシアムスキル詠唱時間部分
        /// </summary>
        [SerializeField]
        private GameObject gvgSkillLeadTime;

        /// <summary>
        /// コロシアムスキル射程部分
        /// </summary>
        [SerializeField]
        private GameObject gvgSkillAttackRange;

        /// <summary>
        /// Unity calls Start once, before the first Update. A layout a caller sets before then is
        /// replaced by this default.
        /// </summary>
        void Start()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // The default is the evolution summon layout: skill rows for type 1, and duration and
            // lead time in place of attack range.
            OnSetEvolutionArtTypeView();
        }

        /// <summary>
        /// 装備カード合成装備１タイプ
        /// </summary>
        public void OnSetCardMergeWeapon1TypeView()
        {
            // Type 0 shows the quest skill, colosseum skill and colosseum support skill rows with
            // both divider lines; the quest support skill row is hidden.
            SetCardTypeSkillView(0);
            // false hides every post-merge value, level text and gauge, so only the current values
            // show before merging. The limit-break objects are not touched.
            SetAfterCardMergePopupView(false);
        }

        /// <summary>
        /// 装備カード合成装備２タイプ
        /// </summary>
        public void OnSetCardMergeWeapon2TypeView()
        {
            // Type 1 shows the quest and colosseum skill rows and only the first divider line. The
            // colosseum support row, the quest support row and the second divider are hidden.
            SetCardTypeSkillView(1);
            SetAfterCardMergePopupView(false);
        }

        /// <summary>
        /// 装備カード合成守護者タイプ
        /// </summary>
        public void OnSetCardMergeProtectorTypeView()
        {
            // Type 2 hides every row except the quest support skill row, and hides both divider
            // lines.
            SetCardTypeSkillView(2);
            SetAfterCardMergePopupView(false);
        }

        /// <summary>
        /// 装備カード合成後装備１タイプ
        /// </summary>
        public void OnSetCardMergeAfterWeapon1TypeView()
        {
            // Same skill rows as the before-merge weapon 1 view; true shows every post-merge
            // value, level text and gauge as well.
            SetCardTypeSkillView(0);
            SetAfterCardMergePopupView(true);
        }

        /// <summary>
        /// 装備カード合成後装備２タイプ
        /// </summary>
        public void OnSetCardMergeAfterWeapon2TypeView()
        {
            // Same rows as the weapon 2 merge view, with the post-merge objects shown. Any
            // post-merge objects for the hidden rows are switched on too, but their parent rows
            // stay hidden.
            SetCardTypeSkillView(1);
            SetAfterCardMergePopupView(true);
        }

        /// <summary>
        /// 装備カード合成後守護者タイプ
        /// </summary>
        public void OnSetCardMergeAfterProtectorTypeView()
        {
            // Protector layout with post-merge values: only the quest support row is visible, so
            // only its post-merge objects are seen.
            SetCardTypeSkillView(2);
            SetAfterCardMergePopupView(true);
        }

        /// <summary>
        /// 限界突破装備１タイプ
        /// </summary>
        public void OnSetLimitBreakWeapon1TypeView()
        {
            // false hides the post-limit-break maximum level, stats and skill maximums. The
            // post-merge objects are not touched and keep whatever state an earlier call left.
            SetCardTypeSkillView(0);
            SetAfterLimitBreakPopupView(false);
        }

        /// <summary>
        /// 限界突破装備２タイプ
        /// </summary>
        public void OnSetLimitBreakWeapon2TypeView()
        {
            // Weapon 2 rows, with the limit-break maximums hidden.
            SetCardTypeSkillView(1);
            SetAfterLimitBreakPopupView(false);
        }

        /// <summary>
        /// 限界突破守護者タイプ
        /// </summary>
        public void OnSetLimitBreakProtectorTypeView()
        {
            // Protector rows, with the limit-break maximums hidden.
            SetCardTypeSkillView(2);
            SetAfterLimitBreakPopupView(false);
        }

        /// <summary>
        /// 限界突破後装備１タイプ
        /// </summary>
        public void OnSetLimitBreakAfterWeapon1TypeView()
        {
            // true shows the maximum level, the four stats and the four skill maximum levels after
            // limit break, on the weapon 1 rows.
            SetCardTypeSkillView(0);
            SetAfterLimitBreakPopupView(true);
        }

        /// <summary>
        /// 限界突破後装備２タイプ
        /// </summary>
        public void OnSetLimitBreakAfterWeapon2TypeView()
        {
            // Weapon 2 rows with the limit-break maximums shown.
            SetCardTypeSkillView(1);
            SetAfterLimitBreakPopupView(true);
        }

        /// <summary>
        /// 限界突破後守護者タイプ
        /// </summary>
        public void OnSetLimitBreakAfterProtectorTypeView()
        {
            // Protector rows with the limit-break maximums shown; of the four skill maximums, only
            // the quest support one sits in a visible row.
            SetCardTypeSkillView(2);
            SetAfterLimitBreakPopupView(true);
        }

        /// <summary>
        /// 進化合成装備１タイプ
        /// </summary>
        public void OnSetEvolutionWeapon1TypeView()
        {
            // The evolution index equals the skill index here. Any value other than 3 shows attack
            // range and hides duration and lead time.
            SetCardTypeSkillView(0);
            SetEvolutionWeponTypeView(0);
        }

        /// <summary>
        /// 進化合成装備２タイプ
        /// </summary>
        public void OnSetEvolutionWeapon2TypeView()
        {
            // Weapon 2 evolution layout: attack range shown for both the quest and colosseum
            // skill.
            SetCardTypeSkillView(1);
            SetEvolutionWeponTypeView(1);
        }

        /// <summary>
        /// 進化合成守護者タイプ
        /// </summary>
        public void OnSetEvolutionProtectorTypeView()
        {
            // Protector evolution layout. The quest and colosseum skill rows are hidden by index
            // 2, so their attack range changes are not seen.
            SetCardTypeSkillView(2);
            SetEvolutionWeponTypeView(2);
        }

        /// <summary>
        /// 進化合成召喚タイプ
        /// </summary>
        public void OnSetEvolutionArtTypeView()
        {
            // The summon view reuses the weapon 2 skill rows (index 1), and passes 3 to the
            // evolution setter to swap attack range for duration and lead time.
            SetCardTypeSkillView(1);
            SetEvolutionWeponTypeView(3);
        }

        /// <summary>
        /// カードタイプ別のスキル表示設定
        /// </summary>
        /// <param name="cardType">0:武器1、1:武器2、2:守護者タイプ</param>
        public void SetCardTypeSkillView(int cardType)
        {
            // Each flag is a comparison on the index, so every object is set on every call and the
            // order of calls does not matter. An index outside 0–2 gives the same result as 1.
            questSkillParts.SetActive(cardType != 2);
            // The quest support row is the only row shown for type 2.
            questSupportSkillParts.SetActive(cardType == 2);
            gvgSkillParts.SetActive(cardType != 2);
            // The colosseum support row is shown only for type 0.
            gvgSupportSkillParts.SetActive(cardType == 0);
            punctuationLine001.SetActive(cardType != 2);
            // The second divider follows the colosseum support row, and the first follows the
            // quest and colosseum rows, so each line appears only when there is a row to separate.
            punctuationLine002.SetActive(cardType == 0);
        }

        /// <summary>
        /// 進化のカードタイプ別のスキル表示設定
        /// </summary>
        /// <param name="cardType">0:武器1、1:武器2、2:守護者、3:召喚タイプ</param>
        public void SetEvolutionWeponTypeView(int cardType)
        {
            // Only index 3 changes the view. Then the skill shows duration and lead time instead
            // of attack range, for both the quest and the colosseum skill.
            questSkillAttackRange.SetActive(cardType != 3);
            // Duration and lead time always share one flag, so they are shown or hidden together.
            questSkillDurationTime.SetActive(cardType == 3);
            questSkillLeadTime.SetActive(cardType == 3);
            gvgSkillAttackRange.SetActive(cardType != 3);
            gvgSkillDurationTime.SetActive(cardType == 3);
            gvgSkillLeadTime.SetActive(cardType == 3);
        }

        /// <summary>
        /// 合成後用表示設定
        /// </summary>
        /// <param name="isAfter">ture:合成後</param>
        public void SetAfterCardMergePopupView(bool isAfter)
        {
            // Every post-merge object follows the same flag. An object added to this group must
            // also be added here, or it keeps its old state between views.
            afterLevelValueText.SetActive(isAfter);
            afterLevelText.SetActive(isAfter);
            afterLevelMaxValueText.SetActive(isAfter);
            afterAttackPowerValueText.SetActive(isAfter);
            afterDefencePowerValueText.SetActive(isAfter);
            afterMagicAttackPowerValueText.SetActive(isAfter);
            afterMagicDefencePowerValueText.SetActive(isAfter);
            afterQuestSkillMaxLevelValueText.SetActive(isAfter);
            afterQuestSkillLevelText.SetActive(isAfter);
            afterQuestSkillLevelHeadingText.SetActive(isAfter);
            afterQuestSkillLevelValueText.SetActive(isAfter);
            // The gauge is switched with its skill's level texts, so the bar shows only with the
            // post-merge values.
            questSkillGauge.SetActive(isAfter);
            afterGvgSkillMaxLevelValueText.SetActive(isAfter);
            afterGvgSkillLevelText.SetActive(isAfter);
            afterGvgSkillLevelHeadingText.SetActive(isAfter);
            afterGvgSkillLevelValueText.SetActive(isAfter);
            gvgSkillGauge.SetActive(isAfter);
            // The support skill objects are switched here as well. Whether they are seen still
            // depends on whether SetCardTypeSkillView shows their row.
            afterGvgSupportSkillMaxLevelValueText.SetActive(isAfter);
            afterGvgSupportSkillLevelText.SetActive(isAfter);
            afterGvgSupportSkillLevelHeadingText.SetActive(isAfter);
            afterGvgSupportSkillLevelValueText.SetActive(isAfter);
            gvgSupportSkillGauge.SetActive(isAfter);
            afterQuestSupportSkillMaxLevelValueText.SetActive(isAfter);
            afterQuestSupportSkillLevelText.SetActive(isAfter);
            afterQuestSupportSkillLevelHeadingText.SetActive(isAfter);
            afterQuestSupportSkillLevelValueText.SetActive(isAfter);
            questSupportSkillGauge.SetActive(isAfter);
        }

        /// <summary>
        /// 限界突破後用表示設定
        /// </summary>
        /// <param name="isAfter">ture:合成後</param>
        public void SetAfterLimitBreakPopupView(bool isAfter)
        {
            // The flag covers the nine limit-break maximums: level, four stats and four skill
            // levels. The post-merge objects above are not switched.
            afterLimitBreakMaxLevelValueText.SetActive(isAfter);
            afterLimitBreakMaxAttackPowerValueText.SetActive(isAfter);
            afterLimitBreakMaxDefencePowerValueText.SetActive(isAfter);
            afterLimitBreakMaxMagicAttackPowerValueText.SetActive(isAfter);
            afterLimitBreakMaxMagicDefencePowerValueText.SetActive(isAfter);
            // The four skill maximums are switched together; only the ones in rows that
            // SetCardTypeSkillView left visible appear.
            afterLimitBreakQuestSkillMaxLevelValueText.SetActive(isAfter);
            afterLimitBreakQuestSupportSkillMaxLevelValueText.SetActive(isAfter);
            afterLimitBreakGvgSkillMaxLevelValueText.SetActive(isAfter);
            afterLimitBreakGvgSupportSkillMaxLevelValueText.SetActive(isAfter);
        }
    }
}
