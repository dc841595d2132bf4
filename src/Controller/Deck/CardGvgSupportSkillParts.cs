/*
 * Shows one card's GVG support skill panel in Unity UI, with every Text and bar object supplied as
 * an Inspector reference. Initialize sends fixed literal values through private setters in turn;
 * each setter validates its one argument, logs an error with this component as context on failure,
 * and otherwise writes a single Text. The only public setter besides Initialize is the gauge,
 * which computes a ratio from experience and total, prints it as a percentage, and chooses between
 * the normal bar, resized to that ratio, and the max bar. Since no setter checks its field for
 * null, all serialized references must be assigned before any call.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Alice.Controller.Deck
{
    public class CardGvgSupportSkillParts : MonoBehaviour
    {
        /// <summary>
        /// Width of the normal bar at a ratio of 1; the gauge setter scales it, so 25 of 100 gives
        /// 37.25, and the height stays at this constant.
        /// </summary>
        private const float gaugeBarMaxSize    = 149f; //GVG経験値ゲージの最大値
        private const float gaugeBarHeightSize = 16f;  //GVG経験値ゲージの高さ

        [SerializeField]
        private Text gvgSupportSkillNameValueText;//GVG補助スキル名
        [SerializeField]
        private Text gvgSupportSkillSpValueText;//GVG補助スキル消費SP
        [SerializeField]
        private Text gvgSupportSkillLeadTimeValueText;//GVG補助スキル詠唱時間
        [SerializeField]
        private Text gvgSupportSkillDurationTimeValueText;//GVG補助スキル持続時間
        [SerializeField]
        private Text gvgSupportSkillLevelValueText;//GVG補助スキルのレベル
        [SerializeField]
        private Text gvgSupportSkillLevelMaxValueText;//GVG補助スキルのレベルMAX
        [SerializeField]
        private Text gvgSupportSkillNaxtLevelExpValueText;//GVG補助スキルのレベルアップ必要経験値
        [SerializeField]
        private GameObject gvgSupportSkillGaugeNormalBar;//GVG補助スキルの経験値ゲージ
        [SerializeField]
        private GameObject gvgSupportSkillGaugeMaxBar;//GVG補助スキルの経験値ゲージMAX
        [SerializeField]
        private Text gvgSupportSkillExpValueText;//GVG補助スキルの現在経験値数値
        /// <summary>
        /// Kept between calls and written only after the gauge guard passes, so a rejected call
        /// leaves the previous ratio in place.
        /// </summary>
        private float gaugeBarcentage;//GVG補助スキルの経験値ゲージのパーセント

        [SerializeField]
        private Text gvgSupportSkillDetailValueText;//GVG補助スキルのスキル内容

        private void Start()
        {

        }

        /// <summary>
        /// ビュー初期化
        /// </summary>
        public void Initialize()
        {
            //GVG補助スキル名(仮の設定)
            SetGvgSupportSkillNameValueText("無意義字串");
            //GVG補助スキル消費SP(仮の設定)
            SetGvgSupportSkillSpValueNumText(99);
            //GVG補助スキル詠唱時間(仮の設定)
            SetGvgSupportSkillLeadTimeValueNumText(99);
            //GVG補助スキル持続時間(仮の設定)
            SetGvgSupportSkillDurationTimeValueNumText(99);
            //GVG補助スキルのレベル(仮の設定)
            SetGvgSupportSkillLevelValueNumText(99);
            //GVG補助スキルのレベルMAX(仮の設定)
            SetGvgSupportSkillLevelMaxValueNumText(99);
            //GVG補助スキルのレベルアップ必要経験値(仮の設定)
            SetGvgSupportSkillNaxtLevelExpValueNumText(99);
            //GVG補助スキルの経験値ゲージ(仮の設定)
            SetGvgSupportSkillGaugeNormalBar(99.0f, 100f);
            //GVG補助スキルのスキル内容(仮の設定)
            SetGvgSupportSkillDetailValuext("無意義字串");
        }


        /// <summary>
        /// GVG補助スキル名
        /// </summary>
        private void SetGvgSupportSkillNameValueText(string gvgSupportSkillNameValueString)
        {
            // Rejects null and the empty string only; the Text is left unchanged on rejection, and
            // any other string is displayed verbatim.
            if (string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillNameValueText.text = gvgSupportSkillNameValueString.ToString();
        }


        /// <summary>
        /// GVG補助スキル消費SP
        /// </summary>
        private void SetGvgSupportSkillSpValueNumText(int gvgSupportSkillSpValueNum)
        {
            // The check is "not positive", so 0 is treated like a missing value and logged rather
            // than shown.
            if (gvgSupportSkillSpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillSpValueText.text = gvgSupportSkillSpValueNum.ToString();
        }



        /// <summary>
        /// GVG補助スキル詠唱時間
        /// </summary>
        private void SetGvgSupportSkillLeadTimeValueNumText(int gvgSupportSkillLeadTimeValueNum)
        {
            if (gvgSupportSkillLeadTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillLeadTimeValueText.text = gvgSupportSkillLeadTimeValueNum.ToString();
        }


        /// <summary>
        /// GVG補助スキル持続時間
        /// </summary>
        private void SetGvgSupportSkillDurationTimeValueNumText(int gvgSupportSkillDurationTimeValueNum)
        {
            if (gvgSupportSkillDurationTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillDurationTimeValueText.text = gvgSupportSkillDurationTimeValueNum.ToString();
        }



        /// <summary>
        /// GVG補助スキルのレベル
        /// </summary>
        private void SetGvgSupportSkillLevelValueNumText(int gvgSupportSkillLevelValueNum)
        {
            if (gvgSupportSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Level 5 is written as "5/"; the maximum is set separately and carries no slash.
            gvgSupportSkillLevelValueText.text = gvgSupportSkillLevelValueNum.ToString() + "/";
        }


        /// <summary>
        /// GVG補助スキルのレベルMAX
        /// </summary>
        private void SetGvgSupportSkillLevelMaxValueNumText(int gvgSupportSkillLevelMaxValueNum)
        {

            // Like the other integer setters, 0 and below are logged and leave the maximum-level
            // Text as it was.
            if (gvgSupportSkillLevelMaxValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillLevelMaxValueText.text = gvgSupportSkillLevelMaxValueNum.ToString();
        }



        /// <summary>
        /// GVG補助スキルのレベルアップ必要経験値
        /// </summary>
        private void SetGvgSupportSkillNaxtLevelExpValueNumText(int gvgSupportSkillNaxtLevelExpValueNum)
        {
            if (gvgSupportSkillNaxtLevelExpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillNaxtLevelExpValueText.text = gvgSupportSkillNaxtLevelExpValueNum.ToString();
        }


        /// <summary>
        /// GVG補助スキル,経験値ゲージ(通常)
        /// </summary>
        public void SetGvgSupportSkillGaugeNormalBar(float expPercentValue,
                                                     float expPercentTotalValue)
        {
            // Negative inputs are refused, but zero is not; a zero total makes the division below
            // yield infinity or NaN without an exception.
            if (expPercentValue < 0 || expPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            // Example: 30 of 120 gives 0.25, printed as "25%"; a value over the total is not
            // capped, so 240 of 120 gives 2 and "200%".
            gaugeBarcentage = expPercentValue / expPercentTotalValue;
            gvgSupportSkillExpValueText.text = (gaugeBarcentage * 100f).ToString() + "%";

            // The max bar appears only when the ratio equals 1 exactly, as with 120 of 120; every
            // other ratio, including NaN, shows the normal bar.
            if (gaugeBarcentage == 1f)
            {
                gvgSupportSkillGaugeNormalBar.SetActive(false);
                gvgSupportSkillGaugeMaxBar.SetActive(true);
            }
            else
            {
                gvgSupportSkillGaugeNormalBar.SetActive(true);
                gvgSupportSkillGaugeMaxBar.SetActive(false);
                // Resizes only the width from the ratio, keeping the fixed height; the normal bar
                // must carry a RectTransform, which is looked up on each call.
                gvgSupportSkillGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(gaugeBarcentage * gaugeBarMaxSize, gaugeBarHeightSize);
            }
        }


        /// <summary>
        /// GVG補助スキルのスキル内容
        /// </summary>
        private void SetGvgSupportSkillDetailValuext(string gvgSupportSkillDetailValueString)
        {
            // null or "" is logged and ignored; whitespace or any other text is written unchanged.
            if (string.IsNullOrEmpty(gvgSupportSkillDetailValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSupportSkillDetailValueText.text = gvgSupportSkillDetailValueString.ToString();
        }
    }
}
