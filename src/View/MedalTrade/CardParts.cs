/*
 * Extends ItemParts with a description text. SetUI writes the four shared texts and then the
 * description. SetPopUpUI copies all of them from another CardParts.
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
    /// メダル交換所御殿等のカード交換に関するパーツ類 
    /// FurnitureやSoulに置き換えても使用できるように作成したパーツ
    /// </summary>
    public class CardParts : ItemParts {

        public Text descriptionText;

        public virtual void SetUI(string itemNameText, string limitNumText, string possesNumText, string necessaryNumText, string descriptionText = null)
        {
            base.SetUI(itemNameText, limitNumText, possesNumText, necessaryNumText);
            // If the description argument is left out, null is written and the label shows as
            // empty.
            this.descriptionText.text = descriptionText;
        }

        /// <summary>
        /// ポップアップウィンドウの方の処理
        /// </summary>
        /// <param name="itemParts"></param>
        public override void SetPopUpUI(ItemParts itemParts)
        {
            base.SetPopUpUI(itemParts);
            // The cast requires the argument to be a CardParts. Passing another ItemParts type
            // throws InvalidCastException.
            this.descriptionText.text = ((CardParts)itemParts).descriptionText.text;
        }
    }
}
