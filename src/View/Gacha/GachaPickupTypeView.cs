/*
 * Shows the type badge of a pickup. It turns every image in gachaMainTypeImages off, then turns on
 * only the one at the enum's integer value. The array must therefore follow the enum order: Weapon
 * 0, SpecialWeapon 1, Nightmare 2. A value past the array end throws.
 */
using UnityEngine;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 各ガチャピックアップ表示領域の上部種別表示クラス
    /// </summary>
    public class GachaPickupTypeView : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] gachaMainTypeImages;

        /// <summary>
        /// 画面部品をセットする
        /// </summary>
        /// <param name="gachaMainType">ガチャ種別</param>
        public void SetUI(GachaPickupView.GachaPickupType gachaMainType)
        {
            SetMainTypeUI(gachaMainType);
        }

        /// <summary>
        /// 主情報を表示する
        /// </summary>
        /// <param name="gachaMainType">ガチャ種別</param>
        private void SetMainTypeUI(GachaPickupView.GachaPickupType gachaMainType)
        {
            foreach (GameObject image in gachaMainTypeImages)
            {
                image.SetActive(false);
            }
            gachaMainTypeImages[(int)gachaMainType].gameObject.SetActive(true);
        }
    }
}
