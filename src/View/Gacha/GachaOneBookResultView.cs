/*
 * Fills the gacha result dialog. SetUI shows the single-draw line only for a one-book draw and
 * adds one text row per bonus, built from a prefab and named from master data. AddBorder adds a
 * divider the same way, so rows and borders appear in the order these calls are made. Both methods
 * put new children under bonusListRoot, or under this object when bonusListRoot is unset, and
 * neither removes earlier children. SetOneBookResultUI fills in the card name, and EnableOkButton
 * shows the OK button.
 */
namespace Alice.View.Gacha
{
    using System.Collections.Generic;
    using System.Linq;
    using Alice.Model.Gacha;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ガチャ結果ダイアログ（カード名、ガチャボーナス、OKボタン）
    /// </summary>
    public class GachaOneBookResultView : MonoBehaviour
    {
        /// <summary>
        /// 単発ガチャのカード名表示
        /// </summary>
        private const string oneBookResultTextFormat = "已獲得{0}。";

        /// <summary>
        /// ボーナス行の表示
        /// </summary>
        private const string bonusTextFormat = "{0} ×{1}";

        /// <summary>
        /// オブジェクトタイプ：アイテム獲得
        /// </summary>
        private const int bonusObjectTypeItem = 2;

        /// <summary>
        /// 単発ガチャの結果テキスト
        /// </summary>
        [SerializeField]
        private Text oneBookResultText = null;

        /// <summary>
        /// ボーナス行の親
        /// </summary>
        [SerializeField]
        private Transform bonusListRoot = null;

        /// <summary>
        /// ボーナス行のプレハブ
        /// </summary>
        [SerializeField]
        private Text bonusTextPrefab = null;

        /// <summary>
        /// 区切り線のプレハブ
        /// </summary>
        [SerializeField]
        private GameObject borderPrefab = null;

        /// <summary>
        /// OKボタン
        /// </summary>
        [SerializeField]
        private Button okButton = null;

        /// <summary>
        /// ガチャボーナスを表示する
        /// </summary>
        /// <param name="gachaBonusMstModelList">このガチャのボーナス</param>
        /// <param name="gachaMstContainer">マスターデータ</param>
        /// <param name="isOneBook">単発ガチャならtrue</param>
        public void SetUI(IEnumerable<GachaBonusMstModel> gachaBonusMstModelList, GachaMstContainer gachaMstContainer, bool isOneBook)
        {
            if (this.oneBookResultText != null)
            {
                // Visibility is set before the null check below, so it still applies when there
                // are no bonuses to list.
                this.oneBookResultText.gameObject.SetActive(isOneBook);
            }
            if (gachaBonusMstModelList == null || this.bonusTextPrefab == null)
            {
                return;
            }
            foreach (var bonus in gachaBonusMstModelList)
            {
                var record = bonus.gachaBonusMstRecord;
                // The row is created without a parent and then attached with worldPositionStays
                // false, so it takes the root's layout instead of keeping a world position.
                var text = Instantiate(this.bonusTextPrefab);
                text.transform.SetParent(this.bonusListRoot != null ? this.bonusListRoot : this.transform, false);
                // Example: an item bonus whose master name is Potion with num 3 gives "Potion ×3".
                // A name that cannot be found gives " ×3".
                text.text = string.Format(bonusTextFormat, GetBonusName(record.objectType, record.objectId, gachaMstContainer), record.num);
                // Activated here so that a prefab saved inactive still shows.
                text.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 単発ガチャの結果（カード名）を表示する
        /// </summary>
        public void SetOneBookResultUI(string cardName)
        {
            if (this.oneBookResultText != null)
            {
                this.oneBookResultText.text = string.Format(oneBookResultTextFormat, cardName);
            }
        }

        /// <summary>
        /// ボーナス行の区切り線を足す
        /// </summary>
        public void AddBorder()
        {
            if (this.borderPrefab == null)
            {
                return;
            }
            var border = Instantiate(this.borderPrefab);
            border.transform.SetParent(this.bonusListRoot != null ? this.bonusListRoot : this.transform, false);
            border.SetActive(true);
        }

        /// <summary>
        /// OKボタンを押せるようにする
        /// </summary>
        public void EnableOkButton()
        {
            if (this.okButton != null)
            {
                this.okButton.interactable = true;
                // The button is both made interactable and activated, so a button that was hidden
                // or disabled in the prefab becomes usable.
                this.okButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Returns an empty string when the container is null, when the needed list is null, or
        /// when no id matches. Type 2 searches the item list by ItemMstId; every other type
        /// searches the card list by CardMstId. The first match wins.
        /// </summary>
        private static string GetBonusName(int objectType, int objectId, GachaMstContainer gachaMstContainer)
        {
            if (gachaMstContainer == null)
            {
                return string.Empty;
            }
            if (objectType == bonusObjectTypeItem)
            {
                var item = gachaMstContainer.ItemMstModelList == null ? null : gachaMstContainer.ItemMstModelList.FirstOrDefault(x => x.ItemMstId == objectId);
                return item != null ? item.Name : string.Empty;
            }
            var card = gachaMstContainer.CardMstModelList == null ? null : gachaMstContainer.CardMstModelList.FirstOrDefault(x => x.CardMstId == objectId);
            return card != null ? card.Name : string.Empty;
        }
    }
}
