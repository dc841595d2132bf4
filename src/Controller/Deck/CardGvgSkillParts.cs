/*
 * Displays one card's GVG skill panel through Unity UI Text and GameObject references assigned in
 * the Inspector. Initialize pushes fixed literal values through a chain of private setters, each
 * of which checks its input and writes one Text. The public gauge setter turns an experience pair
 * into a ratio that drives the percentage label, which of two bar objects is visible, and the
 * normal bar's width. Rejected input is logged with this component as context and leaves the
 * earlier display untouched instead of throwing. The setters dereference their fields without null
 * checks, so every reference must be assigned before Initialize runs.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Alice.Controller.Deck
{
    public class CardGvgSkillParts : MonoBehaviour
    {
        /// <summary>
        /// The gauge setter multiplies this width by the ratio, so a ratio of 0.5 gives 74.5; the
        /// height below is applied unchanged.
        /// </summary>
        private const float gaugeBarMaxSize    = 149f; //GVG経験値ゲージの最大値
        private const float gaugeBarHeightSize = 16f;  //GVG経験値ゲージの高さ

        [SerializeField]
        private Text gvgSkillNameValueText;//GVGスキル名
        [SerializeField]
        private Text gvgSkillSpValueText;//GVGスキル消費SP
        [SerializeField]
        private Text gvgSkillLeadTimeValueText;//GVGスキル詠唱時間
        [SerializeField]
        private Text gvgSkillDurationTimeValueText;//GVGスキル持続時間
        [SerializeField]
        private Text gvgSkillLevelValueText;//GVGスキルのレベル
        [SerializeField]
        private Text gvgSkillLevelMaxValueText;//GVGスキルのレベルMAX
        [SerializeField]
        private Text gvgSkillNaxtLevelExpValueText;//GVGスキルのレベルアップ必要経験値
        [SerializeField]
        private GameObject gvgSkillGaugeNormalBar;//GVGスキルの経験値ゲージ
        [SerializeField]
        private GameObject gvgSkillGaugeMaxBar;//GVGスキルの経験値ゲージMAX
        [SerializeField]
        private Text gvgSkillExpValueText;//GVGスキルの現在経験値数値
        /// <summary>
        /// Not serialized and only touched by the gauge setter, so it keeps the last accepted ratio
        /// between calls; a rejected call leaves it as it was.
        /// </summary>
        private float gaugeBarcentage;//GVGスキルの経験値ゲージのパーセント
        
        [SerializeField]
        private Text gvgSkillDetailValueText;//GVGスキルのスキル内容

        private void Start()
        {

        }

        /// <summary>
        /// ビュー初期化
        /// </summary>
        public void Initialize()
        {
            //GVGスキル名(仮の設定)
            SetGvgSkillNameValueText("無意義字串");
            //GVGスキル消費SP(仮の設定)
            SetGvgSkillSpValueNumText(99);
            //GVGスキル詠唱時間(仮の設定)
            SetGvgSkillLeadTimeValueNumText(99);
            //GVGスキル持続時間(仮の設定)
            SetGvgSkillDurationTimeValueNumText(99);
            //GVGスキルのレベル(仮の設定)
            SetGvgSkillLevelValueNumText(99);
            //GVGスキルのレベルMAX(仮の設定)
            SetGvgSkillLevelMaxValueNumText(99);
            //GVGスキルのレベルアップ必要経験値(仮の設定)
            SetGvgSkillNaxtLevelExpValueNumText(99);
            //GVGスキルの経験値ゲージ(仮の設定)
            SetGvgSkillGaugeNormalBar(99.0f, 100f);
            //GVGスキルのスキル内容(仮の設定)
            SetGvgSkillDetailValuext("無意義字串");
        }


        /// <summary>
        /// GVGスキル名
        /// </summary>
        private void SetGvgSkillNameValueText(string gvgSkillNameValueString)
        {
            // Both null and "" are rejected, but a whitespace-only name passes and is shown as is.
            if (string.IsNullOrEmpty(gvgSkillNameValueString)) {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillNameValueText.text = gvgSkillNameValueString.ToString();
        }


        /// <summary>
        /// GVGスキル消費SP
        /// </summary>
        private void SetGvgSkillSpValueNumText(int gvgSkillSpValueNum)
        {
            // Zero is rejected along with negatives, so a cost of 0 is logged and the Text keeps
            // its previous content.
            if (gvgSkillSpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillSpValueText.text = gvgSkillSpValueNum.ToString();
        }



        /// <summary>
        /// GVGスキル詠唱時間
        /// </summary>
        private void SetGvgSkillLeadTimeValueNumText(int gvgSkillLeadTimeValueNum)
        {
            if (gvgSkillLeadTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillLeadTimeValueText.text = gvgSkillLeadTimeValueNum.ToString();
        }


        /// <summary>
        /// GVGスキル持続時間
        /// </summary>
        private void SetGvgSkillDurationTimeValueNumText(int gvgSkillDurationTimeValueNum)
        {
            if (gvgSkillDurationTimeValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillDurationTimeValueText.text = gvgSkillDurationTimeValueNum.ToString();
        }



        /// <summary>
        /// GVGスキルのレベル
        /// </summary>
        private void SetGvgSkillLevelValueNumText(int gvgSkillLevelValueNum)
        {
            if (gvgSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // A slash is appended, so level 3 shows as "3/", while the maximum level goes into its
            // own Text without one.
            gvgSkillLevelValueText.text = gvgSkillLevelValueNum.ToString() + "/";
        }


        /// <summary>
        /// GVGスキルのレベルMAX
        /// </summary>
        private void SetGvgSkillLevelMaxValueNumText(int gvgSkillLevelMaxValueNum)
        {
            if (gvgSkillLevelMaxValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillLevelMaxValueText.text = gvgSkillLevelMaxValueNum.ToString();
        }



        /// <summary>
        /// GVGスキルのレベルアップ必要経験値
        /// </summary>
        private void SetGvgSkillNaxtLevelExpValueNumText(int gvgSkillNaxtLevelExpValueNum)
        {
            if (gvgSkillNaxtLevelExpValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillNaxtLevelExpValueText.text = gvgSkillNaxtLevelExpValueNum.ToString();
        }


        /// <summary>
        /// GVGスキル,経験値ゲージ(通常)
        /// </summary>
        public void  SetGvgSkillGaugeNormalBar(float expPercentValue,
                                               float expPercentTotalValue)
        {
            // Only negatives are rejected; a zero total passes, and float division then gives
            // infinity or NaN instead of throwing, which fails the equality test below and takes
            // the normal-bar branch.
            if (expPercentValue < 0 || expPercentTotalValue < 0)
            {
                Debug.LogError("値が存在いない", this);
                return;
            }
            // Example: 50 of 100 gives 0.5, shown as "50%"; nothing clamps the result, so 150 of
            // 100 gives 1.5 and "150%".
            gaugeBarcentage = expPercentValue / expPercentTotalValue;
            gvgSkillExpValueText.text = (gaugeBarcentage * 100f).ToString() + "%";

            // Exact float equality: only a ratio of exactly 1, such as 100 of 100, swaps in the
            // max bar, while 99.9 of 100 keeps the normal one.
            if (gaugeBarcentage == 1f)
            {
                gvgSkillGaugeNormalBar.SetActive(false);
                gvgSkillGaugeMaxBar.SetActive(true);
            }
            else
            {
                gvgSkillGaugeNormalBar.SetActive(true);
                gvgSkillGaugeMaxBar.SetActive(false);
                // Only the width scales, so 0.5 gives a 74.5 by 16 bar; GetComponent runs on every
                // call and relies on the bar carrying a RectTransform.
                gvgSkillGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(gaugeBarcentage * gaugeBarMaxSize, gaugeBarHeightSize);                
            }
        }


        /// <summary>
        /// GVGスキルのスキル内容
        /// </summary>
        private void SetGvgSkillDetailValuext(string gvgSkillDetailValueString)
        {
            if (string.IsNullOrEmpty(gvgSkillDetailValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgSkillDetailValueText.text = gvgSkillDetailValueString.ToString();
        }

    }
}
