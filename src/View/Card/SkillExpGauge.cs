/*
 * Drives three skill experience gauges (story, arena and arena support) from a value and a total.
 * Each setter rejects negative input and divides value by total. It then shows either the normal
 * bar and percent text or the max bar and max text, depending on whether the ratio is exactly 1,
 * and sizes the normal bar to that ratio of a fixed width. The setters share one ratio field,
 * which holds whichever gauge was set last. They also share one flag that keeps Start from
 * overwriting gauges already filled with its sample values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// スキルの経験値ゲージ
    /// </summary>
    public class SkillExpGauge : MonoBehaviour
    {
        /// <summary>モノガタリ心の経験値ゲージの進行度</summary>
        private float skillExpPercentGaugePercentage;

        /// <summary>スキルの経験値テキスト</summary>
        [SerializeField] private GameObject questSkillNextLevelExpPersentageValueText = null;
        /// <summary>スキルの経験値最大テキスト</summary>
        [SerializeField] private GameObject questSkillNextLevelExpPersentageMaxValueText = null;

        /// <summary>スキルの経験値ゲージバー</summary>
        [SerializeField] private GameObject questSkillExpGaugeNormalBar = null;
        /// <summary>スキルの経験値ゲージ最大バー</summary>
        [SerializeField] private GameObject questSkillExpGaugeMaxBar = null;

        /// <summary>スキルの経験値テキスト</summary>
        [SerializeField] private GameObject gvgSkillNextLevelExpPersentageValueText = null;
        /// <summary>スキルの経験値最大テキスト</summary>
        [SerializeField] private GameObject gvgSkillNextLevelExpPersentageMaxValueText = null;

        /// <summary>スキルの経験値ゲージバー</summary>
        [SerializeField] private GameObject gvgSkillExpGaugeNormalBar = null;
        /// <summary>スキルの経験値ゲージ最大バー</summary>
        [SerializeField] private GameObject gvgSkillExpGaugeMaxBar = null;

        /// <summary>スキルの経験値テキスト</summary>
        [SerializeField] private GameObject gvgSupportSkillNextLevelExpPersentageValueText = null;
        /// <summary>スキルの経験値最大テキスト</summary>
        [SerializeField] private GameObject gvgSupportSkillNextLevelExpPersentageMaxValueText = null;

        /// <summary>スキルの経験値ゲージバー</summary>
        [SerializeField] private GameObject gvgSupportSkillExpGaugeNormalBar = null;
        /// <summary>スキルの経験値ゲージ最大バー</summary>
        [SerializeField] private GameObject gvgSupportSkillExpGaugeMaxBar = null;

        /// <summary>スキルの経験値最大数</summary>
        private float skillExpPercentGaugeBarMaxSize = 103f;

        /// <summary>スキルの経験値高さサイズ</summary>
        private float skillExpPercentGaugeBarHeightSize = 16f;

        /// <summary>ゲージの値が設定済みかどうか</summary>
        private bool isGaugeSet = false;

        /// <summary>
        /// Any setter called before this point sets isGaugeSet, so Initialize's fixed sample values
        /// never overwrite data already written.
        /// </summary>
        private void Start()
        {
            if (!isGaugeSet)
            {
                Initialize();
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Fills the three gauges with fixed sample values (50, 60 and 70 of 100). Because
            // these go through the setters, calling this also sets isGaugeSet.
            SetQuestSkillExpPercentGaugeBar(50f, 100f);
            SetGvgSkillExpPercentGaugeBar(60f, 100f);
            SetGvgSupportSkillExpPercentGaugeBar(70f, 100f);
        }

        /// <summary>
        /// スキルの経験値ゲージバーの更新
        /// </summary>
        public void SetQuestSkillExpPercentGaugeBar(float questSkillExpPercentValue, float questSkillExpPercentTotalValue)
        {
            // A negative value or total logs an error and returns before anything changes,
            // including isGaugeSet, so Start may still apply the sample values. A total of zero is
            // not caught here: in float arithmetic a positive value over zero gives infinity and
            // zero over zero gives NaN, and neither equals 1.
            if (questSkillExpPercentValue < 0 || questSkillExpPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            isGaugeSet = true;
            // Example: 50 of 100 gives 0.5, while 100 of 100 gives exactly 1, the only ratio
            // treated as max.
            skillExpPercentGaugePercentage = (float)questSkillExpPercentValue / (float)questSkillExpPercentTotalValue;

            // The normal and max elements are toggled as opposite pairs by exact float equality
            // with 1. A ratio even slightly below 1, such as 99.9 of 100, still shows the normal
            // bar.
            questSkillExpGaugeNormalBar.SetActive(!skillExpPercentGaugePercentage.Equals(1f));
            questSkillNextLevelExpPersentageValueText.SetActive(!skillExpPercentGaugePercentage.Equals(1f));

            questSkillNextLevelExpPersentageMaxValueText.SetActive(skillExpPercentGaugePercentage.Equals(1f));
            questSkillExpGaugeMaxBar.SetActive(skillExpPercentGaugePercentage.Equals(1f));

            // Only the width follows the ratio, scaled to the 103-unit full width, while the
            // height stays 16. A ratio of 0.5 gives 51.5 by 16.
            questSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
            // The text shows the raw value with '%' appended, not the computed ratio, so 30 of 60
            // reads "30%" while the bar is half full.
            questSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = questSkillExpPercentValue.ToString() + '%';
        }

        /// <summary>
        /// コロシアムスキルの経験値ゲージバーの更新
        /// </summary>
        public void SetGvgSkillExpPercentGaugeBar(float gvgSkillExpPercentValue, float gvgSkillExpPercentTotalValue)
        {
            if (gvgSkillExpPercentValue < 0 || gvgSkillExpPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            isGaugeSet = true;
            // Same steps as the story gauge, applied to the arena widgets; the shared ratio field
            // is overwritten.
            skillExpPercentGaugePercentage = (float)gvgSkillExpPercentValue / (float)gvgSkillExpPercentTotalValue;

            gvgSkillExpGaugeNormalBar.SetActive(!skillExpPercentGaugePercentage.Equals(1f));
            gvgSkillNextLevelExpPersentageValueText.SetActive(!skillExpPercentGaugePercentage.Equals(1f));

            gvgSkillNextLevelExpPersentageMaxValueText.SetActive(skillExpPercentGaugePercentage.Equals(1f));
            gvgSkillExpGaugeMaxBar.SetActive(skillExpPercentGaugePercentage.Equals(1f));

            gvgSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
            gvgSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = gvgSkillExpPercentValue.ToString() + '%';
        }

        /// <summary>
        /// コロシアム補助スキルの経験値ゲージバーの更新
        /// </summary>
        public void SetGvgSupportSkillExpPercentGaugeBar(float gvgSupportSkillExpPercentValue, float gvgSupportSkillExpPercentTotalValue)
        {
            if (gvgSupportSkillExpPercentValue < 0 || gvgSupportSkillExpPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            isGaugeSet = true;
            // Same steps again for the arena support widgets.
            skillExpPercentGaugePercentage = (float)gvgSupportSkillExpPercentValue / (float)gvgSupportSkillExpPercentTotalValue;

            gvgSupportSkillExpGaugeNormalBar.SetActive(!skillExpPercentGaugePercentage.Equals(1f));
            gvgSupportSkillNextLevelExpPersentageValueText.SetActive(!skillExpPercentGaugePercentage.Equals(1f));

            gvgSupportSkillNextLevelExpPersentageMaxValueText.SetActive(skillExpPercentGaugePercentage.Equals(1f));
            gvgSupportSkillExpGaugeMaxBar.SetActive(skillExpPercentGaugePercentage.Equals(1f));

            gvgSupportSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
            gvgSupportSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = gvgSupportSkillExpPercentValue.ToString() + '%';
        }
    }
}
