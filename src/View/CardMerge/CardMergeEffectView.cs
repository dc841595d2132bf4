/*
 * Builds the screen shown after a card merge or limit break by switching on prefab parts and
 * filling their value components. Initialize handles a normal merge. It shows level changes when
 * isLevelUp is set, and skill level changes when isSkillLevelUp is set and the card is not Art. It
 * shows the plain completion text when neither flag is set, then the silver medal count and the
 * 1.5x experience text. InitializeLimitBreak shows max level changes and, for Weapon cards, max
 * skill levels before the medal count. Apart from the experience text, parts are only ever
 * switched on, so a part stays visible if the same view is reused.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Alice.View.CardMerge
{
    public class CardMergeEffectView : MonoBehaviour
    {
        //　「合成完了」テキスト画像
        [Header("「合成完了」テキスト画像")]
        [SerializeField] private GameObject cardMergeResultTextParts;

        //　「LevelUp!」大テキスト画像
        [Header("「LevelUp!」大テキスト画像")]
        [SerializeField] private GameObject levelUpTextParts;

        //　「Max LevelUp!」大テキスト画像
        [Header("Max LevelUp!」大テキスト画像")]
        [SerializeField] private GameObject maxLevelUpTextParts;

        //　Exp x 1.5 テキスト画像
        [Header("Exp x 1.5 テキスト画像")]
        [SerializeField] private GameObject exp150TextParts;

        //　レベル変化表示枠
        [Header("レベル変化表示枠")]
        [SerializeField] private GameObject levelUpParts;

        //　最大レベル変化表示枠
        [Header("最大レベル変化表示枠")]
        [SerializeField] private GameObject maxLevelUpParts;

        //　「SkillLevelUp!」大テキスト画像
        [Header("「SkillLevelUp!」大テキスト画像")]
        [SerializeField] private GameObject skillLevelUp001TextParts;

        //　上部ライン画像
        [Header("上部ライン画像")]
        [SerializeField] private GameObject punctuationLine001Parts;

        //　「SkillLevelUp!」小テキスト画像
        [Header("「SkillLevelUp!」小テキスト画像")]
        [SerializeField] private GameObject skillLevelUp002TextParts;

        //　スキル変化表示枠
        [Header("スキル変化表示枠")]
        [SerializeField] private GameObject skillParts;

        //　最大スキル変化表示枠
        [Header("最大スキル変化表示枠")]
        [SerializeField] private GameObject maxSkillParts;

        //　モノガタリスキル変化表示枠
        [Header("モノガタリスキル変化表示枠")]
        [SerializeField] private GameObject questSkillParts;

        //　モノガタリ補助スキル変化表示枠
        [Header("モノガタリ補助スキル変化表示枠")]
        [SerializeField] private GameObject questSupportSkillParts;

        //　コロシアムスキル変化表示枠
        [Header("コロシアムスキル変化表示枠")]
        [SerializeField] private GameObject gvgSkillParts;

        //　コロシアム補助スキル変化表示枠
        [Header("コロシアム補助スキル変化表示枠")]
        [SerializeField] private GameObject gvgSupportSkillParts;

        //　モノガタリ最大スキル変化表示枠
        [Header("モノガタリ最大スキル変化表示枠")]
        [SerializeField] private GameObject maxQuestSkillParts;

        //　モノガタリ補助最大スキル変化表示枠
        [Header("モノガタリ補助最大スキル変化表示枠")]
        [SerializeField] private GameObject maxQuestSupportSkillParts;

        //　コロシアム最大スキル変化表示枠
        [Header("コロシアム最大スキル変化表示枠")]
        [SerializeField] private GameObject maxGvgSkillParts;

        //　コロシアム補助最大スキル変化表示枠
        [Header("コロシアム補助最大スキル変化表示枠")]
        [SerializeField] private GameObject maxGvgSupportSkillParts;

        //　下部ライン画像
        [Header("下部ライン画像")]
        [SerializeField] private GameObject punctuationLine002Parts;

        //　獲得メダル変化表示枠
        [Header("獲得メダル変化表示枠")]
        [SerializeField] private GameObject getMedalParts;

        //　獲得ゴールドメダル変化表示枠
        [Header("獲得ゴールドメダル変化表示枠")]
        [SerializeField] private GameObject goldMedalParts;

        //　獲得シルバーメダル変化表示枠
        [Header("獲得シルバーメダル変化表示枠")]
        [SerializeField] private GameObject silberMedalParts;

        //　獲得ブロンズメダル変化表示枠
        [Header("獲得ブロンズメダル変化表示枠")]
        [SerializeField] private GameObject bronzeMedalParts;

        /// <summary>
        /// Before-values come from baseCardModel and after-values from cardMergeLogDataModel, so
        /// baseCardModel must still describe the card as it was before the merge. Every value is
        /// written through GetComponent on its part, so each part GameObject must carry the listed
        /// value components for the numbers to appear. The medal frame is always shown with
        /// MedalCount, and exp150TextParts is set to isGreatSuccess. That makes it the only part
        /// this method can also hide.
        /// </summary>
        public void Initialize(
            Alice.Model.Card.CardModel baseCardModel,
            Model.CardMerge.CardMergeLogDataModel cardMergeLogDataModel,
            bool isLevelUp,
            bool isSkillLevelUp,
            bool isGreatSuccess
        )
        {
            //　レベルに変動あり
            if (isLevelUp)
            {
                //　レベルアップパーツをアクティブにする
                levelUpTextParts.SetActive(true);
                // One GameObject carries both LevelValue and AfterLevelValue. The after view
                // receives the new level, the old level and the fixed string "E0D8CB". For a card
                // going from level 10 to 15, the call passes AfterLevel 15 and Level 10.
                levelUpParts.SetActive(true);

                //　Level値View設定
                levelUpParts.GetComponent<Alice.View.Card.LevelValue>().SetLevelValueView(baseCardModel.Level, false);

                //　合成後Level値View設定
                levelUpParts.GetComponent<Alice.View.Card.AfterLevelValue>().SetAfterLevelValueView(cardMergeLogDataModel.AfterLevel, baseCardModel.Level, "E0D8CB");
                
                //　上部座標ラインをアクティブにする
                punctuationLine001Parts.SetActive(true);
            }

            //　モノガタリスキル or コロシアムスキルに変動あり
            if (isSkillLevelUp && (baseCardModel.CardType != Alice.Model.Card.CardType.Art))
            {
                // With the level section already on screen, the small SkillLevelUp text is used
                // beneath it. Otherwise the large text and the upper line are switched on here.
                // Either way the upper line is shown once.
                if (isLevelUp)
                {
                    skillLevelUp002TextParts.SetActive(true);
                }
                else
                {
                    skillLevelUp001TextParts.SetActive(true);
                    punctuationLine001Parts.SetActive(true);
                }

                //　スキルLV変化表示枠をアクティブにする
                skillParts.SetActive(true);

                // Weapon cards show the quest skill and colosseum skill rows, plus the colosseum
                // support row when AutoSkillName is non-empty. Protector cards show only the quest
                // support row. Any other non-Art type gets the skill frame and lower line with no
                // skill rows.
                switch (baseCardModel.CardType)
                {
                    // Weapon quest values come from QuestSkillName and QuestSkillLevel, and
                    // colosseum values come from FrontSkillName and FrontSkillLevel. The
                    // after-levels come from the log model's AfterQuestSkillLevel and
                    // AfterFrontSkillLevel.
                    case Alice.Model.Card.CardType.Weapon:
                        //　モノガタリスキル
                        questSkillParts.SetActive(true);

                        //　モノガタリスキル　スキル名View
                        questSkillParts.GetComponent<Alice.View.Card.QuestSkillNameValue>().SetQuestSkillNameValueView(baseCardModel.QuestSkillName);

                        //　モノガタリスキル　レベル値View
                        questSkillParts.GetComponent<Alice.View.Card.QuestSkillLevelValue>().SetQuestSkillLevelValueView(baseCardModel.QuestSkillLevel);

                        //　モノガタリスキル　合成後スキルレベル値View
                        questSkillParts.GetComponent<Alice.View.Card.AfterQuestSkillLevelValue>().SetAfterQuestSkillLevelValueView(cardMergeLogDataModel.AfterQuestSkillLevel, baseCardModel.QuestSkillLevel, "E0D8CB");


                        //　コロシアムスキル
                        gvgSkillParts.SetActive(true);

                        //　コロシアムスキル　スキル名View
                        gvgSkillParts.GetComponent<Alice.View.Card.GvgSkillNameValue>().SetGvgSkillNameValueView(baseCardModel.FrontSkillName);

                        //　コロシアムスキル　レベル値View
                        gvgSkillParts.GetComponent<Alice.View.Card.GvgSkillLevelValue>().SetGvgSkillLevelValueView(baseCardModel.FrontSkillLevel);

                        //　コロシアムスキル　合成後スキルレベル値View
                        gvgSkillParts.GetComponent<Alice.View.Card.AfterGvgSkillLevelValue>().SetAfterGvgSkillLevelValueView(cardMergeLogDataModel.AfterFrontSkillLevel, baseCardModel.FrontSkillLevel, "E0D8CB");
                        
                        //　コロシアム補助スキルがあるかどうか
                        if (!(string.IsNullOrEmpty(baseCardModel.AutoSkillName)))
                        {
                            //　コロシアム補助スキル
                            gvgSupportSkillParts.SetActive(true);

                            //　コロシアム補助スキル　スキル名View
                            gvgSupportSkillParts.GetComponent<Alice.View.Card.GvgSupportSkillNameValue>().SetGvgSupportSkillNameValueView(baseCardModel.AutoSkillName);

                            //　コロシアム補助スキル　レベル値View
                            gvgSupportSkillParts.GetComponent<Alice.View.Card.GvgSupportSkillLevelValue>().SetGvgSupportSkillLevelValueView(baseCardModel.AutoSkillLevel);
                            
                            //　コロシアム補助スキル　合成後スキルレベル値View
                            gvgSupportSkillParts.GetComponent<Alice.View.Card.AfterGvgSupportSkillLevelValue>().SetAfterGvgSupportSkillLevelValueView(cardMergeLogDataModel.AfterAutoSkillLevel, baseCardModel.AutoSkillLevel, "E0D8CB");
                        }
                        break;
                    // Protector skill values come from ProtectorSkillName and ProtectorSkillLevel,
                    // and the after value comes from AfterProtectorSkillLevel.
                    case Alice.Model.Card.CardType.Protector:
                        //　モノガタリ補助スキル
                        questSupportSkillParts.SetActive(true);

                        //　モノガタリ補助スキル　スキル名View
                        questSupportSkillParts.GetComponent<Alice.View.Card.QuestSupportSkillNameValue>().SetQuestSupportSkillNameValueView(baseCardModel.ProtectorSkillName);

                        //　モノガタリ補助スキル　レベル値View
                        questSupportSkillParts.GetComponent<Alice.View.Card.QuestSupportSkillLevelValue>().SetQuestSupportSkillLevelValueView(baseCardModel.ProtectorSkillLevel);

                        //　モノガタリ補助スキル　合成後スキルレベル値View
                        questSupportSkillParts.GetComponent<Alice.View.Card.AfterQuestSupportSkillLevelValue>().SetAfterQuestSupportSkillLevelValueView(cardMergeLogDataModel.AfterProtectorSkillLevel, baseCardModel.ProtectorSkillLevel, "E0D8CB");

                        break;
                    default:
                        break;
                }

                //　下部座標ラインをアクティブにする
                punctuationLine002Parts.SetActive(true);
            }

            // This checks the raw flags, not whether a section was drawn. So an Art card with
            // isSkillLevelUp set gets neither this text nor a skill section. Among the large
            // headlines (completion, LevelUp, large SkillLevelUp), at most one appears.
            if (!isLevelUp && !isSkillLevelUp)
            {
                //　「合成完了」テキスト画像
                cardMergeResultTextParts.SetActive(true);
            }

            //　獲得メダル変化表示枠をアクティブにする
            getMedalParts.SetActive(true);

            //　シルバーメダル獲得枚数View設定
            getMedalParts.GetComponent<Alice.View.CardMerge.GetMedalParts>().SetSilverMedalValueParts(cardMergeLogDataModel.MedalCount);

            //　Exp x 1.5 テキスト画像
            exp150TextParts.SetActive(isGreatSuccess);
        }

        /// <summary>
        /// The old max level comes from baseCardModel.MaxLevel, while the old skill max levels come
        /// from the log model's Before fields. All after values come from the log model. The max
        /// level frame, max skill frame, upper line and medal frame are switched on for every card
        /// type. The completion text and the 1.5x text are left untouched.
        /// </summary>
        public void InitializeLimitBreak(Model.Card.CardModel baseCardModel, Model.Card.CardLimitBreakLogDataModel cardLimitBreakLogDataModel)
        {
            //　Max LevelUp!テキスト画像
            maxLevelUpTextParts.SetActive(true);

            //　最大レベル変化表示枠をアクティブにする
            maxLevelUpParts.SetActive(true);

            //　Max Level値View設定
            maxLevelUpParts.GetComponent<Alice.View.Card.LevelMaxValue>().SetLevelMaxValueView(baseCardModel.MaxLevel);

            //　合成後Max Level値View設定
            maxLevelUpParts.GetComponent<Alice.View.Card.AfterLevelMaxValue>().SetAfterLevelMaxValueView(cardLimitBreakLogDataModel.AfterMaxLevel);

            //　マスタースキル最大レベル変化表示枠
            maxSkillParts.SetActive(true);

            //　上部座標ラインをアクティブにする
            punctuationLine001Parts.SetActive(true);

            // Art cards skip the switch, and inside it only Weapon does any work. So Protector and
            // Art cards get the max skill frame and upper line but no skill rows and no lower
            // line. This differs from Initialize, where every non-Art type gets the lower line.
            if (baseCardModel.CardType != Alice.Model.Card.CardType.Art)
            {
                switch (baseCardModel.CardType)
                {
                    // The after-max views are filled through their SetLimitBreak... methods, which
                    // take only the new value. The colosseum support row is added only when
                    // AutoSkillName is non-empty, as in Initialize.
                    case Alice.Model.Card.CardType.Weapon:
                        //　モノガタリスキル
                        maxQuestSkillParts.SetActive(true);

                        //　モノガタリスキル　スキル名View
                        maxQuestSkillParts.GetComponent<Alice.View.Card.QuestSkillNameValue>().SetQuestSkillNameValueView(baseCardModel.QuestSkillName);

                        //　モノガタリスキル　レベル値View
                        maxQuestSkillParts.GetComponent<Alice.View.Card.QuestSkillMaxLevelValue>().SetQuestSkillMaxLevelValueView(cardLimitBreakLogDataModel.BeforeQuestSkillMaxLevel);

                        //　モノガタリスキル　合成後スキルレベル値View
                        maxQuestSkillParts.GetComponent<Alice.View.Card.AfterQuestSkillMaxLevelValue>().SetLimitBreakAfterQuestSkillMaxLevelValueView(cardLimitBreakLogDataModel.AfterQuestSkillMaxLevel);


                        //　コロシアムスキル
                        maxGvgSkillParts.SetActive(true);

                        //　コロシアムスキル　スキル名View
                        maxGvgSkillParts.GetComponent<Alice.View.Card.GvgSkillNameValue>().SetGvgSkillNameValueView(baseCardModel.FrontSkillName);

                        //　コロシアムスキル　レベル値View
                        maxGvgSkillParts.GetComponent<Alice.View.Card.GvgSkillMaxLevelValue>().SetGvgSkillMaxLevelValueView(cardLimitBreakLogDataModel.BeforeFrontSkillMaxLevel);

                        //　コロシアムスキル　合成後スキルレベル値View
                        maxGvgSkillParts.GetComponent<Alice.View.Card.AfterGvgSkillMaxLevelValue>().SetLimitBreakAfterGvgSkillMaxLevelValueView(cardLimitBreakLogDataModel.AfterFrontSkillMaxLevel);

                        //　コロシアム補助スキルがあるかどうか
                        if (!(string.IsNullOrEmpty(baseCardModel.AutoSkillName)))
                        {
                            //　コロシアム補助スキル
                            maxGvgSupportSkillParts.SetActive(true);

                            //　コロシアム補助スキル　スキル名View
                            maxGvgSupportSkillParts.GetComponent<Alice.View.Card.GvgSupportSkillNameValue>().SetGvgSupportSkillNameValueView(baseCardModel.AutoSkillName);

                            //　コロシアム補助スキル　レベル値View
                            maxGvgSupportSkillParts.GetComponent<Alice.View.Card.GvgSupportSkillMaxLevelValue>().SetGvgSupportSkillMaxLevelValueView(cardLimitBreakLogDataModel.BeforeAutoSkillMaxLevel);

                            //　コロシアム補助スキル　合成後スキルレベル値View
                            maxGvgSupportSkillParts.GetComponent<Alice.View.Card.AfterGvgSupportSkillMaxLevelValue>().SetLimitBreakAfterGvgSupportSkillMaxLevelValueView(cardLimitBreakLogDataModel.AfterAutoSkillMaxLevel);
                        }

                        //　下部座標ラインをアクティブにする
                        punctuationLine002Parts.SetActive(true);
                        break;
                    case Alice.Model.Card.CardType.Protector:
                        break;
                    case Alice.Model.Card.CardType.Art:
                        break;
                    default:
                        break;
                }
            }

            //　獲得メダル変化表示枠をアクティブにする
            getMedalParts.SetActive(true);

            //　シルバーメダル獲得枚数View設定
            getMedalParts.GetComponent<Alice.View.CardMerge.GetMedalParts>().SetSilverMedalValueParts(cardLimitBreakLogDataModel.MedalCount);
        }
    }
}
