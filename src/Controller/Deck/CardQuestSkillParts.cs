/*
 * Presents one card's quest skill panel with Unity UI Text fields and two gauge bar objects, all
 * linked through serialized fields. Initialize drives every private setter with fixed literal
 * values, one per displayed item; each setter validates its input, logs an error with this
 * component as context when the check fails, and otherwise writes its Text. The public gauge
 * setter is the only part that computes anything: it divides experience by the total, writes the
 * percentage, and either shows the max bar or shows and resizes the normal bar. A second private
 * method repeats the same call sequence as Initialize. Every serialized reference must be assigned
 * before these setters run, because none checks for null.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Alice.Controller.Deck
{
    public class CardQuestSkillParts : MonoBehaviour
    {
        /// <summary>
        /// The normal bar's full width, which the gauge setter multiplies by the ratio: 0.75 gives
        /// 111.75; height is always this 16.
        /// </summary>
        private const float gaugeBarMaxSize    = 149f; //モノガタリ経験値ゲージの最大値
        private const float gaugeBarHeightSize = 16f;  //モノガタリ経験値ゲージの高さ

        [SerializeField]
        private Text questSkillNameValueText;//モノガタリスキル名
        [SerializeField]
        private Text questSkillSpValueText;//モノガタリスキル消費SP
        [SerializeField]
        private Text questSkillLeadTimeValueText;//モノガタリスキル詠唱時間
        [SerializeField]
        private Text questSkillDurationTimeValueText;//モノガタリスキル持続時間
        [SerializeField]
        private Text questSkillLevelValueText;//モノガタリスキルのレベル
        [SerializeField]
        private Text questSkillLevelMaxValueText;//モノガタリスキルのレベルMAX
        [SerializeField]
        private Text questSkillNaxtLevelExpValueText;//モノガタリスキルのレベルアップ必要経験値
        [SerializeField]
        private GameObject questSkillGaugeNormalBar;//モノガタリスキルの経験値ゲージ
        [SerializeField]
        private GameObject questSkillGaugeMaxBar;//モノガタリスキルの経験値ゲージMAX
        [SerializeField]
        private Text questSkillExpValueText;//モノガタリスキルの現在経験値数値
        /// <summary>
        /// Private and unserialized, written and read only in the gauge setter, so it holds the
        /// last accepted ratio and is untouched by rejected calls.
        /// </summary>
        private float gaugeBarcentage;//モノガタリスキルの経験値ゲージのパーセント

        [SerializeField]
        private Text questSkillDetailValueText;//モノガタリスキルのスキル内容

        private void Start()
        {

        }

        /// <summary>
        /// ビュー初期化
        /// </summary>
        public void Initialize()
        {
            //モノガタリスキル名(仮の設定)
            SetQuestSkillNameValueText("無意義字串");
            //モノガタリスキル消費SP(仮の設定)
            SetQuestSkillSpValueNumText(99);
            //モノガタリスキル詠唱時間(仮の設定)
            SetQuestSkillLeadTimeValueNumText(99);
            //モノガタリスキル持続時間(仮の設定)
            SetQuestSkillDurationTimeValueNumText(99);
            //モノガタリスキルのレベル(仮の設定)
            SetQuestSkillLevelValueNumText(99);
            //モノガタリスキルのレベルMAX(仮の設定)
            SetQuestSkillLevelMaxValueNumText(99);
            //モノガタリスキルのレベルアップ必要経験値(仮の設定)
            SetQuestSkillNaxtLevelExpValueNumText(99);
            //モノガタリスキルの経験値ゲージ(仮の設定)
            SetQuestSkillGaugeNormalBar(99.0f, 100f);
            //モノガタリスキルのスキル内容(仮の設定)
            SetQuestSkillDetailValuext("無意義字串");
        }

        private void SetDeckQuestSkillView()
        {
            //モノガタリスキル名(仮の設定)
            SetQuestSkillNameValueText("無意義字串");
            //モノガタリスキル消費SP(仮の設定)
            SetQuestSkillSpValueNumText(99);
            //モノガタリスキル詠唱時間(仮の設定)
            SetQuestSkillLeadTimeValueNumText(99);
            //モノガタリスキル持続時間(仮の設定)
            SetQuestSkillDurationTimeValueNumText(99);
            //モノガタリスキルのレベル(仮の設定)
            SetQuestSkillLevelValueNumText(99);
            //モノガタリスキルのレベルMAX(仮の設定)
            SetQuestSkillLevelMaxValueNumText(99);
            //モノガタリスキルのレベルアップ必要経験値(仮の設定)
            SetQuestSkillNaxtLevelExpValueNumText(99);
            //モノガタリスキルの経験値ゲージ(仮の設定)
            SetQuestSkillGaugeNormalBar(99.0f, 100f);
            //モノガタリスキルのスキル内容(仮の設定)
            SetQuestSkillDetailValuext("無意義字串");
        }


        /// <summary>
        /// モノガタリスキル名
        /// </summary>
        private void SetQuestSkillNameValueText(string deckCardQuestSkillNameValueString)
        {
            // string.IsNullOrEmpty catches null and "" only; a name made of spaces still passes
            // and is displayed.
            if (string.IsNullOrEmpty(deckCardQuestSkillNameValueString)) {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillNameValueText.text = deckCardQuestSkillNameValueString.ToString();
        }


        /// <summary>
        /// モノガタリスキル消費SP
        /// </summary>
        private void SetQuestSkillSpValueNumText(int deckCardQuestSkillSpValueNum)
        {
            // Zero and negative costs are both logged and skipped, leaving the Text with whatever
            // it showed before.
            if (deckCardQuestSkillSpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillSpValueText.text = deckCardQuestSkillSpValueNum.ToString();
        }



        /// <summary>
        /// モノガタリスキル詠唱時間
        /// </summary>
        private void SetQuestSkillLeadTimeValueNumText(int deckCardQuestSkillLeadTimeValueNum)
        {
            // The lead time is shown as a bare integer with no unit conversion here; values of 0
            // or less are logged and not shown.
            if (deckCardQuestSkillLeadTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillLeadTimeValueText.text = deckCardQuestSkillLeadTimeValueNum.ToString();
        }


        /// <summary>
        /// モノガタリスキル持続時間
        /// </summary>
        private void SetQuestSkillDurationTimeValueNumText(int deckCardQuestSkillDurationTimeValueNum)
        {
            if (deckCardQuestSkillDurationTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillDurationTimeValueText.text = deckCardQuestSkillDurationTimeValueNum.ToString();
        }



        /// <summary>
        /// モノガタリスキルのレベル
        /// </summary>
        private void SetQuestSkillLevelValueNumText(int deckCardQuestSkillLevelValueNum)
        {
            // The same positive-only rule applies to the level, so level 0 cannot be displayed by
            // this setter.
            if (deckCardQuestSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Writes the level followed by a slash, e.g. 7 becomes "7/"; the max level is written
            // to its own Text.
            questSkillLevelValueText.text = deckCardQuestSkillLevelValueNum.ToString() + "/";
        }


        /// <summary>
        /// モノガタリスキルのレベルMAX
        /// </summary>
        private void SetQuestSkillLevelMaxValueNumText(int deckCardQuestSkillLevelMaxValueNum)
        {
            if (deckCardQuestSkillLevelMaxValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillLevelMaxValueText.text = deckCardQuestSkillLevelMaxValueNum.ToString();
        }



        /// <summary>
        /// モノガタリスキルのレベルアップ必要経験値
        /// </summary>
        private void SetQuestSkillNaxtLevelExpValueNumText(int deckCardQuestSkillNaxtLevelExpValueNum)
        {
            if (deckCardQuestSkillNaxtLevelExpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillNaxtLevelExpValueText.text = deckCardQuestSkillNaxtLevelExpValueNum.ToString();
        }


        /// <summary>
        /// モノガタリスキル,経験値ゲージ(通常)
        /// </summary>
        public void SetQuestSkillGaugeNormalBar(float expPercentValue, 
                                                float expPercentTotalValue)
        {
            // Only negative arguments are turned away; a total of zero is accepted, and the float
            // division then gives infinity or NaN rather than an exception.
            if (expPercentValue < 0 || expPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            // Example: 75 of 100 gives 0.75, shown as "75%"; results above 1 are not clamped, so
            // 200 of 100 gives "200%".
            gaugeBarcentage = expPercentValue / expPercentTotalValue;
            questSkillExpValueText.text = (gaugeBarcentage * 100f).ToString() + "%";
            
            // Compared with exact float equality, so only a ratio of exactly 1 shows the max bar;
            // 99.99 of 100 or a NaN ratio shows the normal bar.
            if (gaugeBarcentage == 1f)
            {
                questSkillGaugeNormalBar.SetActive(false);
                questSkillGaugeMaxBar.SetActive(true);
            }
            else
            {
                questSkillGaugeNormalBar.SetActive(true);
                questSkillGaugeMaxBar.SetActive(false);
                // Sets only the width from the ratio, 0.75 giving 111.75 by 16; the RectTransform
                // is fetched on each call and must exist on the bar.
                questSkillGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(gaugeBarcentage * gaugeBarMaxSize, gaugeBarHeightSize);
            }
        }


        /// <summary>
        /// モノガタリスキルのスキル内容
        /// </summary>
        private void SetQuestSkillDetailValuext(string deckCardQuestSkillDetailValueString)
        {
            // Rejects null and "" with a logged error and no change; other strings, whitespace
            // included, are written as given.
            if (string.IsNullOrEmpty(deckCardQuestSkillDetailValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questSkillDetailValueText.text = deckCardQuestSkillDetailValueString.ToString();
        }

    }
}
