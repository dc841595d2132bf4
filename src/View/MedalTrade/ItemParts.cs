/*
 * Shows one tradeable item and manages how many units the user chooses to trade. SetUI fills the
 * list view texts. SetPopUpUI copies them into a popup and starts the count at 1. Increase,
 * Decrease and All change the count and recompute the remaining amount from the texts. Every
 * calculation parses the limit, possessed and required texts with int.Parse. These texts must
 * therefore hold plain integers without separators, or a FormatException is thrown.
 */
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using DG.Tweening;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// メダル交換所の交換アイテム(カード/家具/魂の欠片)に関するパーツ類
    /// </summary>
    public class ItemParts : MonoBehaviour
    {
        public Text itemNameText;        // アイテムの名称
        public Text limitNumText;        // 交換に使用できる最大数
        public Text possesNumText;       // ユーザが所持している数
        public Text necessaryNumText;    // 必要数(1個に対して)
        public Image itemImage;          // 外見画像

        public Text afterNumText;        // 所持数から必要数×選択数を引いた数
        public Text countNumText;        // 選択されている個数
        /// <summary>
        /// The selected count. It is only reset in SetPopUpUI, so calling Increase before that
        /// starts from 0.
        /// </summary>
        private int count;
        public int itemMstId = 1;

        void Start()
        {
        }

        void Update()
        {
        }

        public virtual void SetUI(string itemNameText, string limitNumText, string possesNumText, string necessaryNumText)
        {
            this.itemNameText.text = itemNameText;
            this.limitNumText.text = limitNumText;
            this.possesNumText.text = possesNumText;
            this.necessaryNumText.text = necessaryNumText;
        }

        /// <summary>
        /// ポップアップウィンドウの方の処理
        /// </summary>
        /// <param name="itemParts"></param>
        public virtual void SetPopUpUI(ItemParts itemParts)
        {
            this.itemNameText.text = itemParts.itemNameText.text;
            this.limitNumText.text = itemParts.limitNumText.text;
            this.possesNumText.text = itemParts.possesNumText.text;
            this.necessaryNumText.text = itemParts.necessaryNumText.text;
            // The popup always opens with one unit selected, even if the limit is 0.
            count = 1;
            countNumText.text = count.ToString("#,0");
            // Example: 10 possessed and 3 required per unit with count 1 gives 7. The result can
            // be negative when the user holds too few.
            afterNumText.text = (int.Parse(possesNumText.text) - int.Parse(necessaryNumText.text) * count).ToString("#,0");
        }

        public void SetItemMstId(int itemMstId)
        {
            this.itemMstId = itemMstId;
        }

        //以下は個数等の増減処理

        public void Increase()
        {
            // Example: with a limit of 5 and a count of 5, the pre-increment makes 6 and the clamp
            // brings it back to 5.
            if (++count > int.Parse(limitNumText.text))
            {
                count = int.Parse(limitNumText.text);
            }
            countNumText.text = count.ToString("#,0");
            afterNumText.text = (int.Parse(possesNumText.text) - int.Parse(necessaryNumText.text) * count).ToString("#,0");
        }

        public void Decrease()
        {
            // The count stops at 0, so the remaining amount then equals the possessed amount.
            if (--count < 0)
            {
                count = 0;
            }
            countNumText.text = count.ToString("#,0");
            afterNumText.text = (int.Parse(possesNumText.text) - int.Parse(necessaryNumText.text) * count).ToString("#,0");
        }

        public void All()
        {
            // Selects the full limit. The remaining amount is not checked, so with a limit of 5,
            // 10 possessed and 3 required it shows -5.
            count = int.Parse(limitNumText.text);
            countNumText.text = count.ToString("#,0");
            afterNumText.text = (int.Parse(possesNumText.text) - int.Parse(necessaryNumText.text) * count).ToString("#,0");
        }
    }
}
