/*
 * Fills a panel that compares a card before and after evolution. Each element has its own public
 * setter, which writes a string into a Text or loads a card sprite from Resources. Level setters
 * add an "Lv" prefix. Every setter logs an error for null and leaves its element unchanged, but an
 * empty string is written through as is. Start writes fixed literal values into all elements the
 * first time the component is enabled, so values set before Start runs are overwritten. The
 * setters share no state beyond the serialized references and can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// MonoBehaviour with two mirrored columns of serialized UI references, one before and one
    /// after evolution. Every reference a setter writes to must be assigned in the inspector,
    /// because the setters use them directly without any check.
    /// </summary>
    public class EvolutionDetailPopupParts : MonoBehaviour
    {
        /// <summary>
        /// Before column: each Text here is written only by its matching SetBefore setter, so
        /// changing how one value is shown means editing that one setter.
        /// </summary>
        [SerializeField] private Image beforeBaseCardImage;
        [SerializeField] private Text beforeEvolutionNameValueText;
        [SerializeField] private Text beforeEvolutionLevelValueText;
        [SerializeField] private Text beforeEvolutionShortNameValueText;
        [SerializeField] private Text beforeEvolutionMaxLevelValueText;
        [SerializeField] private Text beforeEvolutionCostValueText;
        [SerializeField] private Text beforeEvolutionMaxAttackValueText;
        [SerializeField] private Text beforeEvolutionMaxDefenceValueText;
        [SerializeField] private Text beforeFrontSkillNameValueText;
        [SerializeField] private Text beforeFrontSkillLevelValueText;
        [SerializeField] private Text beforeBackSkillNameValueText;
        [SerializeField] private Text beforeBackSkillLevelValueText;
        [SerializeField] private Text beforeAutoSkillNameValueText;
        [SerializeField] private Text beforeAutoSkillLevelValueText;
        [SerializeField] private Text beforeQuestSkillNameValueText;
        [SerializeField] private Text beforeQuestSkillLevelValueText;
        /// <summary>
        /// After column: it mirrors the before column one for one, and each SetAfter setter behaves
        /// like its SetBefore counterpart except for its log message.
        /// </summary>
        [SerializeField] private Image afterBaseCardImage;
        [SerializeField] private Text afterEvolutionNameValueText;
        [SerializeField] private Text afterEvolutionLevelValueText;
        [SerializeField] private Text afterEvolutionShortNameValueText;
        [SerializeField] private Text afterEvolutionMaxLevelHeadingText;
        [SerializeField] private Text afterEvolutionMaxLevelValueText;
        [SerializeField] private Text afterEvolutionCostHeadingText;
        [SerializeField] private Text afterEvolutionCostValueText;
        [SerializeField] private Text afterEvolutionMaxAttackHeadingText;
        [SerializeField] private Text afterEvolutionMaxAttackValueText;
        [SerializeField] private Text afterEvolutionMaxDefenceHeadingText;
        [SerializeField] private Text afterEvolutionMaxDefenceValueText;
        [SerializeField] private Text afterFrontSkillNameValueText;
        [SerializeField] private Text afterFrontSkillLevelValueText;
        [SerializeField] private Text afterBackSkillNameValueText;
        [SerializeField] private Text afterBackSkillLevelValueText;
        [SerializeField] private Text afterAutoSkillNameValueText;
        [SerializeField] private Text afterAutoSkillLevelValueText;
        [SerializeField] private Text afterQuestSkillNameValueText;
        [SerializeField] private Text afterQuestSkillLevelValueText;

        /// <summary>
        /// Unity calls Start once, before the first frame in which the component is enabled. It
        /// calls all thirty-two setters in turn, so the panel shows these literals until the
        /// setters are called again after Start.
        /// </summary>
        void Start()
        {
            //進化前の表示ダミーデータ
            SetBeforeBaseCardImage("BaseCardImage");
            SetBeforeEvolutionNameValueText("無意義字串");
            // The level setters add a prefix, so "99" appears as "Lv99", while the max level "88"
            // below appears as plain "88".
            SetBeforeEvolutionLevelValueText("99");
            SetBeforeEvolutionShortNameValueText("無意義字串");
            SetBeforeEvolutionMaxLevelValueText("88");
            SetBeforeEvolutionCostValueText("88");
            SetBeforeEvolutionMaxAttackValueText("88888");
            SetBeforeEvolutionMaxDefenceValueText("88888");
            SetBeforeFrontSkillNameValueText("無意義字串");
            SetBeforeFrontSkillLevelValueText("18");
            SetBeforeBackSkillNameValueText("無意義字串");
            SetBeforeBackSkillLevelValueText("18");
            SetBeforeAutoSkillNameValueText("無意義字串");
            SetBeforeAutoSkillLevelValueText("18");
            SetBeforeQuestSkillNameValueText("無意義字串");
            SetBeforeQuestSkillLevelValueText("18");

            //進化後の表示ダミーデータ
            SetAfterBaseCardImage("BaseCardImage");
            // Both columns get identical values here, so the before and after sides look the same
            // until other values are set.
            SetAfterEvolutionNameValueText("無意義字串");
            SetAfterEvolutionLevelValueText("99");
            SetAfterEvolutionShortNameValueText("無意義字串");
            SetAfterEvolutionMaxLevelValueText("88");
            SetAfterEvolutionCostValueText("88");
            SetAfterEvolutionMaxAttackValueText("88888");
            SetAfterEvolutionMaxDefenceValueText("88888");
            SetAfterFrontSkillNameValueText("無意義字串");
            SetAfterFrontSkillLevelValueText("18");
            SetAfterBackSkillNameValueText("無意義字串");
            SetAfterBackSkillLevelValueText("18");
            SetAfterAutoSkillNameValueText("無意義字串");
            SetAfterAutoSkillLevelValueText("18");
            SetAfterQuestSkillNameValueText("無意義字串");
            SetAfterQuestSkillLevelValueText("18");
        }

        /// <summary>
        /// Builds the Resources path Image/Alice/Card/&lt;name&gt;; for "BaseCardImage" this loads
        /// Image/Alice/Card/BaseCardImage as a Sprite.
        /// </summary>
        public void SetBeforeBaseCardImage(string baseCardImageString)
        {
            // A null name logs an error with this component as context and keeps the current
            // sprite; no load is attempted.
            if (baseCardImageString == null)
            {
                Debug.LogError("装備名が存在しない", this);
                return;
            }
            // Resources.Load returns null when no Sprite exists at the path, which clears the
            // image instead of keeping the previous sprite.
            beforeBaseCardImage.sprite = Resources.Load<Sprite>($"Image/Alice/Card/{baseCardImageString}");
        }

        /// <summary>
        /// The name is written verbatim. Null is logged and ignored, while an empty string blanks
        /// the text.
        /// </summary>
        public void SetBeforeEvolutionNameValueText(string beforeEvolutionNameValueString)
        {
            if (beforeEvolutionNameValueString == null)
            {
                Debug.LogError("進化前装備名が存在しない", this);
                return;
            }
            beforeEvolutionNameValueText.text = beforeEvolutionNameValueString;
        }

        /// <summary>
        /// Level setter: the value is shown with an "Lv" prefix and is not parsed, so any text is
        /// accepted.
        /// </summary>
        public void SetBeforeEvolutionLevelValueText(string beforeEvolutionLevelValueString)
        {
            if (beforeEvolutionLevelValueString == null)
            {
                Debug.LogError("進化前装備レベル値が存在しない", this);
                return;
            }
            // String concatenation builds the label, e.g. "12" becomes "Lv12"; an empty string
            // still shows "Lv".
            beforeEvolutionLevelValueText.text = "Lv" + beforeEvolutionLevelValueString;
        }

        /// <summary>
        /// The short name is written as given, with no prefix or trimming.
        /// </summary>
        public void SetBeforeEvolutionShortNameValueText(string beforeEvolutionShortNameValueString)
        {
            if (beforeEvolutionShortNameValueString == null)
            {
                Debug.LogError("進化前シリーズ名が存在しない", this);
                return;
            }
            beforeEvolutionShortNameValueText.text = beforeEvolutionShortNameValueString;
        }

        /// <summary>
        /// Unlike the level setters, max level gets no "Lv" prefix, so "88" is shown as "88".
        /// </summary>
        public void SetBeforeEvolutionMaxLevelValueText(string beforeEvolutionMaxLevelValueString)
        {
            if (beforeEvolutionMaxLevelValueString == null)
            {
                Debug.LogError("進化前レベル上限値が存在しない", this);
                return;
            }
            beforeEvolutionMaxLevelValueText.text = beforeEvolutionMaxLevelValueString;
        }

        /// <summary>
        /// Cost is shown exactly as passed; no number parsing or formatting happens here.
        /// </summary>
        public void SetBeforeEvolutionCostValueText(string beforeEvolutionCostValueString)
        {
            if (beforeEvolutionCostValueString == null)
            {
                Debug.LogError("進化前コスト値が存在しない", this);
                return;
            }
            beforeEvolutionCostValueText.text = beforeEvolutionCostValueString;
        }

        /// <summary>
        /// The attack value is displayed verbatim, so "88888" stays "88888" with no separators
        /// added; any formatting must be done by the caller.
        /// </summary>
        public void SetBeforeEvolutionMaxAttackValueText(string beforeEvolutionMaxAttackValueString)
        {
            if (beforeEvolutionMaxAttackValueString == null)
            {
                Debug.LogError("進化前最大攻撃力値が存在しない", this);
                return;
            }
            beforeEvolutionMaxAttackValueText.text = beforeEvolutionMaxAttackValueString;
        }

        /// <summary>
        /// Defence works like attack: verbatim text, with a null value logged and ignored.
        /// </summary>
        public void SetBeforeEvolutionMaxDefenceValueText(string beforeEvolutionMaxDefenceValueString)
        {
            if (beforeEvolutionMaxDefenceValueString == null)
            {
                Debug.LogError("進化前最大防御力値が存在しない", this);
                return;
            }
            beforeEvolutionMaxDefenceValueText.text = beforeEvolutionMaxDefenceValueString;
        }

        /// <summary>
        /// Each skill slot (front, back, auto, quest) has a name setter that writes verbatim and a
        /// level setter that adds "Lv".
        /// </summary>
        public void SetBeforeFrontSkillNameValueText(string beforeFrontSkillNameValueString)
        {
            if (beforeFrontSkillNameValueString == null)
            {
                Debug.LogError("進化前前衛スキル名が存在しない", this);
                return;
            }
            beforeFrontSkillNameValueText.text = beforeFrontSkillNameValueString;
        }

        /// <summary>
        /// Front skill level is shown with the "Lv" prefix, e.g. "18" becomes "Lv18".
        /// </summary>
        public void SetBeforeFrontSkillLevelValueText(string beforeFrontSkillLevelValueString)
        {
            if (beforeFrontSkillLevelValueString == null)
            {
                Debug.LogError("進化前前衛スキルレベル値が存在しない", this);
                return;
            }
            beforeFrontSkillLevelValueText.text = "Lv" + beforeFrontSkillLevelValueString;
        }

        /// <summary>
        /// Back skill name is written verbatim into its own Text.
        /// </summary>
        public void SetBeforeBackSkillNameValueText(string beforeBackSkillNameValueString)
        {
            if (beforeBackSkillNameValueString == null)
            {
                Debug.LogError("進化前後衛スキル名が存在しない", this);
                return;
            }
            beforeBackSkillNameValueText.text = beforeBackSkillNameValueString;
        }

        /// <summary>
        /// Back skill level gets the same "Lv" prefix as the other level fields.
        /// </summary>
        public void SetBeforeBackSkillLevelValueText(string beforeBackSkillLevelValueString)
        {
            if (beforeBackSkillLevelValueString == null)
            {
                Debug.LogError("進化前後衛スキルレベル値が存在しない", this);
                return;
            }
            beforeBackSkillLevelValueText.text = "Lv" + beforeBackSkillLevelValueString;
        }

        /// <summary>
        /// Auto skill name: verbatim text; null leaves the previous name showing.
        /// </summary>
        public void SetBeforeAutoSkillNameValueText(string beforeAutoSkillNameValueString)
        {
            if (beforeAutoSkillNameValueString == null)
            {
                Debug.LogError("進化前自動スキル名が存在しない", this);
                return;
            }
            beforeAutoSkillNameValueText.text = beforeAutoSkillNameValueString;
        }

        /// <summary>
        /// Auto skill level: "Lv" plus the given text.
        /// </summary>
        public void SetBeforeAutoSkillLevelValueText(string beforeAutoSkillLevelValueString)
        {
            if (beforeAutoSkillLevelValueString == null)
            {
                Debug.LogError("進化前自動スキルレベル値が存在しない", this);
                return;
            }
            beforeAutoSkillLevelValueText.text = "Lv" + beforeAutoSkillLevelValueString;
        }

        /// <summary>
        /// Quest skill name is written verbatim.
        /// </summary>
        public void SetBeforeQuestSkillNameValueText(string beforeQuestSkillNameValueString)
        {
            if (beforeQuestSkillNameValueString == null)
            {
                Debug.LogError("進化前クエストスキル名が存在しない", this);
                return;
            }
            beforeQuestSkillNameValueText.text = beforeQuestSkillNameValueString;
        }

        /// <summary>
        /// Quest skill level is the last of the before setters and, like the others, adds the "Lv"
        /// prefix.
        /// </summary>
        public void SetBeforeQuestSkillLevelValueText(string beforeQuestSkillLevelValueString)
        {
            if (beforeQuestSkillLevelValueString == null)
            {
                Debug.LogError("進化前クエストスキルレベル値が存在しない", this);
                return;
            }
            beforeQuestSkillLevelValueText.text = "Lv" + beforeQuestSkillLevelValueString;
        }



        /// <summary>
        /// After-column image setter: it loads from the same Image/Alice/Card folder into
        /// afterBaseCardImage, and a missing asset likewise sets the sprite to null.
        /// </summary>
        public void SetAfterBaseCardImage(string baseCardImageString)
        {
            if (baseCardImageString == null)
            {
                Debug.LogError("進化後装備名が存在しない", this);
                return;
            }
            afterBaseCardImage.sprite = Resources.Load<Sprite>($"Image/Alice/Card/{baseCardImageString}");
        }

        /// <summary>
        /// Evolved card name, written verbatim into the after column.
        /// </summary>
        public void SetAfterEvolutionNameValueText(string afterEvolutionNameValueString)
        {
            if (afterEvolutionNameValueString == null)
            {
                Debug.LogError("進化後装備名が存在しない", this);
                return;
            }
            afterEvolutionNameValueText.text = afterEvolutionNameValueString;
        }

        /// <summary>
        /// After-column level uses the same "Lv" prefix rule, so "99" shows as "Lv99".
        /// </summary>
        public void SetAfterEvolutionLevelValueText(string afterEvolutionLevelValueString)
        {
            if (afterEvolutionLevelValueString == null)
            {
                Debug.LogError("進化後装備レベル値が存在しない", this);
                return;
            }
            afterEvolutionLevelValueText.text = "Lv" + afterEvolutionLevelValueString;
        }

        public void SetAfterEvolutionShortNameValueText(string afterEvolutionShortNameValueString)
        {
            if (afterEvolutionShortNameValueString == null)
            {
                Debug.LogError("進化後シリーズ名が存在しない", this);
                return;
            }
            afterEvolutionShortNameValueText.text = afterEvolutionShortNameValueString;
        }

        /// <summary>
        /// Max level in the after column is written without a prefix, matching the before column.
        /// </summary>
        public void SetAfterEvolutionMaxLevelValueText(string afterEvolutionMaxLevelValueString)
        {
            if (afterEvolutionMaxLevelValueString == null)
            {
                Debug.LogError("進化後レベル上限値が存在しない", this);
                return;
            }
            afterEvolutionMaxLevelValueText.text = afterEvolutionMaxLevelValueString;
        }

        /// <summary>
        /// After-column cost is written verbatim.
        /// </summary>
        public void SetAfterEvolutionCostValueText(string afterEvolutionCostValueString)
        {
            if (afterEvolutionCostValueString == null)
            {
                Debug.LogError("進化後コスト値が存在しない", this);
                return;
            }
            afterEvolutionCostValueText.text = afterEvolutionCostValueString;
        }

        /// <summary>
        /// After-column max attack is written verbatim, so the caller supplies any formatting.
        /// </summary>
        public void SetAfterEvolutionMaxAttackValueText(string afterEvolutionMaxAttackValueString)
        {
            if (afterEvolutionMaxAttackValueString == null)
            {
                Debug.LogError("進化後最大攻撃力値が存在しない", this);
                return;
            }
            afterEvolutionMaxAttackValueText.text = afterEvolutionMaxAttackValueString;
        }

        /// <summary>
        /// After-column max defence is written verbatim.
        /// </summary>
        public void SetAfterEvolutionMaxDefenceValueText(string afterEvolutionMaxDefenceValueString)
        {
            if (afterEvolutionMaxDefenceValueString == null)
            {
                Debug.LogError("進化後最大防御力値が存在しない", this);
                return;
            }
            afterEvolutionMaxDefenceValueText.text = afterEvolutionMaxDefenceValueString;
        }

        /// <summary>
        /// After-column front skill name.
        /// </summary>
        public void SetAfterFrontSkillNameValueText(string afterFrontSkillNameValueString)
        {
            if (afterFrontSkillNameValueString == null)
            {
                Debug.LogError("進化後前衛スキル名が存在しない", this);
                return;
            }
            afterFrontSkillNameValueText.text = afterFrontSkillNameValueString;
        }

        /// <summary>
        /// After-column front skill level, prefixed with "Lv".
        /// </summary>
        public void SetAfterFrontSkillLevelValueText(string afterFrontSkillLevelValueString)
        {
            if (afterFrontSkillLevelValueString == null)
            {
                Debug.LogError("進化後前衛スキルレベル値が存在しない", this);
                return;
            }
            afterFrontSkillLevelValueText.text = "Lv" + afterFrontSkillLevelValueString;
        }

        /// <summary>
        /// After-column back skill name.
        /// </summary>
        public void SetAfterBackSkillNameValueText(string afterBackSkillNameValueString)
        {
            if (afterBackSkillNameValueString == null)
            {
                Debug.LogError("進化後後衛スキル名が存在しない", this);
                return;
            }
            afterBackSkillNameValueText.text = afterBackSkillNameValueString;
        }

        /// <summary>
        /// After-column back skill level, prefixed with "Lv".
        /// </summary>
        public void SetAfterBackSkillLevelValueText(string afterBackSkillLevelValueString)
        {
            if (afterBackSkillLevelValueString == null)
            {
                Debug.LogError("進化後後衛スキルレベル値が存在しない", this);
                return;
            }
            afterBackSkillLevelValueText.text = "Lv" + afterBackSkillLevelValueString;
        }

        /// <summary>
        /// After-column auto skill name.
        /// </summary>
        public void SetAfterAutoSkillNameValueText(string afterAutoSkillNameValueString)
        {
            if (afterAutoSkillNameValueString == null)
            {
                Debug.LogError("進化後自動スキル名が存在しない", this);
                return;
            }
            afterAutoSkillNameValueText.text = afterAutoSkillNameValueString;
        }

        /// <summary>
        /// After-column auto skill level, prefixed with "Lv".
        /// </summary>
        public void SetAfterAutoSkillLevelValueText(string afterAutoSkillLevelValueString)
        {
            if (afterAutoSkillLevelValueString == null)
            {
                Debug.LogError("進化後自動スキルレベル値が存在しない", this);
                return;
            }
            afterAutoSkillLevelValueText.text = "Lv" + afterAutoSkillLevelValueString;
        }

        /// <summary>
        /// After-column quest skill name.
        /// </summary>
        public void SetAfterQuestSkillNameValueText(string afterQuestSkillNameValueString)
        {
            if (afterQuestSkillNameValueString == null)
            {
                Debug.LogError("進化後クエストスキル名が存在しない", this);
                return;
            }
            afterQuestSkillNameValueText.text = afterQuestSkillNameValueString;
        }

        /// <summary>
        /// After-column quest skill level, prefixed with "Lv"; a null value keeps the previous
        /// label.
        /// </summary>
        public void SetAfterQuestSkillLevelValueText(string afterQuestSkillLevelValueString)
        {
            if (afterQuestSkillLevelValueString == null)
            {
                Debug.LogError("進化後クエストスキルレベル値が存在しない", this);
                return;
            }
            afterQuestSkillLevelValueText.text = "Lv" + afterQuestSkillLevelValueString;
        }

    }
}
