/*
 * Shows the price of one gacha master record on a button label. SetUI stores the given model and
 * writes its formatted price, and does nothing when passed null.
 */
using Alice.Model.Gacha;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GachaBoxGacha
{
    /// <summary>
    /// ガチャボタン用ビュー
    /// </summary>
    public class GachaButtonView : MonoBehaviour
    {
        /// <summary>
        /// ガチャの価格表示テキスト
        /// </summary>
        [SerializeField]
        protected Text priceText;

        /// <summary>
        /// ガチャモデル
        /// </summary>
        GachaMstModel gachaMstModel;

        /// <summary>
        /// ガチャ画面全体モデルに表示内容を設定する
        /// </summary>
        /// <param name="gachaMstModel">ガチャモデル</param>
        public void SetUI(GachaMstModel gachaMstModel)
        {
            if (gachaMstModel != null)
            {
                this.gachaMstModel = gachaMstModel;
                // The "#,0" format adds group separators and drops decimals, so a price of 12500
                // shows as 12,500 where the current culture groups with commas.
                priceText.text = gachaMstModel.gachaMstRecord.price.ToString("#,0");
            }
        }
    }
}
