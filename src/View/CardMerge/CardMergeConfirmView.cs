/*
 * Lays out the card status detail for a merge, by card type and by merge state. Initialize first
 * applies the card type, then the merge state. The type pass sets the skill heading, shows attack
 * stats and skill rows for the type, then moves the experience and money parts. The state pass is
 * boolean: true shows every after value, the "merge" button and hides all before values; false
 * does the reverse and shows the "hold" button. Every object in the state pass follows one flag or
 * its negation, so the before and after values never show together. Animation is separate and only
 * starts the Animator.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// カードのステータス詳細
    /// </summary>
    public class CardMergeConfirmView : MonoBehaviour
    {
        /// <summary>
        /// 合成前：レベル（数値）
        /// </summary>
        [SerializeField]
        [Header("合成前")]
        private GameObject levelValueText;

        /// <summary>
        /// 合成前：攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject attackPowerValueText;

        /// <summary>
        /// 合成前：防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject defencePowerValueText;

        /// <summary>
        /// 合成前：魔法攻撃力（数値）
        /// </summary>
        [SerializeField]
        private GameObject magicAttackPowerValueText;

        /// <summary>
        /// 合成前：魔法防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject magicDefencePowerValueText;

        /// <summary>
        /// 合成前：クエストスキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject questSkillLevelValueText;

        /// <summary>
        /// 合成前：クエスト補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject questSupportSkillLevelValueText;

        /// <summary>
        /// 合成前：GVGスキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject gvgSkillLevelValueText;

        /// <summary>
        /// 合成前：GVG補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject gvgSupportSkillLevelValueText;

        /// <summary>
        /// 合成前：素材個数（数値）
        /// </summary>
        [SerializeField]
        private GameObject materialCountValueText;

        /// <summary>
        /// 合成前：経験値（数値）
        /// </summary>
        [SerializeField]
        private GameObject experienceValueText;

        /// <summary>
        /// 合成前：メダルの数
        /// </summary>
        [SerializeField]
        private GameObject medalValueText;

        /// <summary>
        /// 合成前：必要ゴールド（数値）
        /// </summary>
        [SerializeField]
        private GameObject costMoneyValueText;

        /// <summary>
        /// 合成後：レベル
        /// </summary>
        [SerializeField]
        [Header("合成後")]
        private GameObject afterLevelValueText;

        /// <summary>
        /// 合成後：攻撃力
        /// </summary>
        [SerializeField]
        private GameObject afterAttackPowerValueText;

        /// <summary>
        /// 合成後：防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterDefencePowerValueText;

        /// <summary>
        /// 合成後：魔法攻撃力
        /// </summary>
        [SerializeField]
        private GameObject afterMagicAttackPowerValueText;

        /// <summary>
        /// 合成後：魔法防御力（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterMagicDefencePowerValueText;

        /// <summary>
        /// 合成後：クエストスキルレベル
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSkillLevelValueText;

        /// <summary>
        /// 合成後：クエスト補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterQuestSupportSkillLevelValueText;

        /// <summary>
        /// 合成後：GVGスキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSkillLevelValueText;

        /// <summary>
        /// 合成後：GVG補助スキルレベル（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterGvgSupportSkillLevelValueText;

        /// <summary>
        /// 合成後：必要素材個数（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterMaterialCountValueText;

        /// <summary>
        /// 合成後：必要経験値（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterExperienceValueText;

        /// <summary>
        /// 合成後：必要メダルの数
        /// </summary>
        [SerializeField]
        private GameObject afterMedalValueText;

        /// <summary>
        /// 合成後：必要ゴールド（数値）
        /// </summary>
        [SerializeField]
        private GameObject afterCostMoneyValueText;

        /// <summary>
        /// 合成ボタン:合成する
        /// </summary>
        [SerializeField]
        [Header("合成ボタン")]
        private GameObject cardMergeOnButton;

        /// <summary>
        /// 合成ボタン:保留
        /// </summary>
        [SerializeField]
        private GameObject cardMergeOffButton;

        /// <summary>
        /// 攻撃力部分
        /// </summary>
        [SerializeField]
        [Header("表示切替差分")]
        private GameObject cardAttackPowerParts;

        /// <summary>
        /// 魔法攻撃力部分
        /// </summary>
        [SerializeField]
        private GameObject magicAttackPowerParts;

        /// <summary>
        /// モノガタリスキル部分
        /// </summary>
        [SerializeField]
        private GameObject questSkillParts;

        /// <summary>
        /// 召喚スキル部分
        /// </summary>
        [SerializeField]
        private GameObject artSkillParts;

        /// <summary>
        /// コロシアムスキル部分
        /// </summary>
        [SerializeField]
        private GameObject gvgSkillParts;

        /// <summary>
        /// コロシアム補助スキル部分
        /// </summary>
        [SerializeField]
        private GameObject gvgSupportSkillParts;

        /// <summary>
        /// クエスト補助スキル部分
        /// </summary>
        [SerializeField]
        private GameObject questSupportSkillParts;

        /// <summary>
        /// 経験値部分
        /// </summary>
        [SerializeField]
        private GameObject experienceParts;

        /// <summary>
        /// メダル部分
        /// </summary>
        [SerializeField]
        private GameObject medalParts;

        /// <summary>
        /// お金部分
        /// </summary>
        [SerializeField]
        private GameObject moneyParts;

        /// <summary>
        /// スキルタイトル
        /// </summary>
        [SerializeField]
        [Header("スキルタイトル")]
        private Text skillHeadingText;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="isSetMaterial">true:合成する / false:合成前</param>
        public void Initialize(CardType cardType,bool isSetMaterial)
        {
            // カードタイプ
            SetCardMergeViewType(cardType);

            // カード合成ボタン
            SetCardMergeButton(isSetMaterial);
        }

        /// <summary>
        /// カードのタイプ別の表示設定
        /// </summary>
        /// <param name="cardType">カードタイプ</param>
        private void SetCardMergeViewType(CardType cardType)
        {
            // No default branch: a card type not listed leaves the heading with its previous text.
            // The row flags below are still set for it, and it is laid out like a weapon card in
            // the experience section.
            switch (cardType)
            {
                // Weapons are the only type that shows the quest skill, colosseum skill and
                // colosseum support skill rows.
                case CardType.Weapon:
                    skillHeadingText.text = "技能";
                    break;
                // Protectors hide attack and magic attack, and show only the quest support skill
                // row.
                case CardType.Protector:
                    skillHeadingText.text = "輔助技能";
                    break;
                // Summon cards keep attack and magic attack, hide every quest and colosseum skill
                // row, and show only the summon skill row.
                case CardType.Art:
                    skillHeadingText.text = "召喚技能";
                    break;
            }

            // 攻撃力
            cardAttackPowerParts.SetActive(cardType != CardType.Protector);

            // 魔法攻撃力
            magicAttackPowerParts.SetActive(cardType != CardType.Protector);

            // モノガタリスキル
            questSkillParts.SetActive(cardType == CardType.Weapon);

            // GVGスキル
            gvgSkillParts.SetActive(cardType == CardType.Weapon);

            // GVG補助スキル
            gvgSupportSkillParts.SetActive(cardType == CardType.Weapon);

            // クエスト補助スキル
            questSupportSkillParts.SetActive(cardType == CardType.Protector);

            // 召喚スキル
            artSkillParts.SetActive(cardType == CardType.Art);

            // 必要経験値部分の位置調整とメダル非表示
            SetExperienceCostView(cardType);
        }

        /// <summary>
        /// カード合成の完了表示設定
        /// </summary>
        /// <param name="isSetCardMerge">true:合成後 / false:合成前</param>
        private void SetCardMergeButton(bool isSetCardMerge)
        {
            // レベル（数値）
            levelValueText.SetActive(!isSetCardMerge);

            // 攻撃力（数値）
            attackPowerValueText.SetActive(!isSetCardMerge);

            // 防御力（数値）
            defencePowerValueText.SetActive(!isSetCardMerge);

            // 魔法攻撃力（数値）
            magicAttackPowerValueText.SetActive(!isSetCardMerge);

            // 魔法防御力（数値）
            magicDefencePowerValueText.SetActive(!isSetCardMerge);

            // 合成前：クエストスキルレベル（数値）
            questSkillLevelValueText.SetActive(!isSetCardMerge);

            // 合成前クエスト補助スキルレベル（数値）
            questSupportSkillLevelValueText.SetActive(!isSetCardMerge);

            // 合成前コロシアムスキルレベル（数値）
            gvgSkillLevelValueText.SetActive(!isSetCardMerge);

            // 合成前コロシアム補助スキルレベル（数値）
            gvgSupportSkillLevelValueText.SetActive(!isSetCardMerge);

            // 素材個数（数値）
            materialCountValueText.SetActive(!isSetCardMerge);

            // 経験値（数値）
            experienceValueText.SetActive(!isSetCardMerge);

            // メダルの数
            medalValueText.SetActive(!isSetCardMerge);

            // 必要ゴールド（数値）
            costMoneyValueText.SetActive(!isSetCardMerge);


            // レベル（数値）
            afterLevelValueText.SetActive(isSetCardMerge);

            // 攻撃力（数値）
            afterAttackPowerValueText.SetActive(isSetCardMerge);

            // 防御力（数値）
            afterDefencePowerValueText.SetActive(isSetCardMerge);

            // 魔法攻撃力（数値）
            afterMagicAttackPowerValueText.SetActive(isSetCardMerge);

            // 魔法防御力（数値）
            afterMagicDefencePowerValueText.SetActive(isSetCardMerge);

            // 合成後：クエストスキルレベル（数値）
            afterQuestSkillLevelValueText.SetActive(isSetCardMerge);

            // 合成後コロシアムスキルレベル（数値）
            afterGvgSkillLevelValueText.SetActive(isSetCardMerge);

            // 合成後コロシアム補助スキルレベル（数値）
            afterGvgSupportSkillLevelValueText.SetActive(isSetCardMerge);

            // 合成後クエスト補助スキルレベル（数値）
            afterQuestSupportSkillLevelValueText.SetActive(isSetCardMerge);

            // 素材個数（数値）
            afterMaterialCountValueText.SetActive(isSetCardMerge);

            // 経験値（数値）
            afterExperienceValueText.SetActive(isSetCardMerge);

            // メダルの数
            afterMedalValueText.SetActive(isSetCardMerge);


            // 必要ゴールド（数値）
            afterCostMoneyValueText.SetActive(isSetCardMerge);

            // 合成ボタン:合成する
            cardMergeOnButton.SetActive(isSetCardMerge);

            // 合成ボタン:保留
            cardMergeOffButton.SetActive(!isSetCardMerge);
        }

        /// <summary>
        /// 経験値・メダル非表示
        /// </summary>
        /// <param name="cardType">カードタイプ</param>
        private void SetExperienceCostView(CardType cardType)
        {
            // Both branches set the medal state and both positions, so switching from protector to
            // another type fully restores the layout. Only the local position changes; size and
            // anchors stay as set in the prefab.
            if (cardType == CardType.Protector)
            {
                // Protector cards need no medals, so the medal part is hidden and the other two
                // are respaced to fill its space.
                medalParts.SetActive(false);
                // GetComponent returns the RectTransform of each UI part. The values are fixed
                // local positions for this prefab's layout, and the y value is the same in both
                // branches.
                experienceParts.GetComponent<RectTransform>().localPosition = new Vector2(-263.2f, -0.9f);
                moneyParts.GetComponent<RectTransform>().localPosition = new Vector2(70.1f, -0.9f);
            }
            else
            {
                // Layout with the medal part visible; the experience and money parts go back to
                // their wider positions.
                medalParts.SetActive(true);
                experienceParts.GetComponent<RectTransform>().localPosition = new Vector2(-288f, -0.9f);
                moneyParts.GetComponent<RectTransform>().localPosition = new Vector2(129f, -0.9f);
            }
        }

        /// <summary>
        /// Starts the merge animation by enabling the Animator on this object. The object must
        /// carry an Animator, or the call throws a NullReferenceException.
        /// </summary>
        public void Animation()
        {
            // Enabling the Animator starts playback from its default state; nothing here selects a
            // state or sets a trigger.
            GetComponent<Animator>().enabled = true;
        }
    }
}
