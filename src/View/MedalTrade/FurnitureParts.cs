/*
 * Extends ItemParts with a size text. SetUI writes the four shared texts and then the size.
 * SetPopUpUI copies all of them from another FurnitureParts, for example when the popup mirrors a
 * clicked item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// メダル交換所御殿等の交換アイテム(家具)に関するパーツ類
    /// Aliceorigin内に交換アイテムに関するパーツ類(ItemButton,ItemParts)は用意してあるが
    /// 実装の都合上1つのパーツにデータを突っ込んでいたので、後から必要になった
    /// Card,Soulも違うパーツ類、ポップアップを作る予定だったが時間がなかった為一緒にした(解説部分の文章のみがことなるため)
    /// </summary>
    public class FurnitureParts : ItemParts
    {
        public Text sizeText;

        public virtual void SetUI(string itemNameText, string limitNumText, string possesNumText, string necessaryNumText, string sizeText = null)
        {
            base.SetUI(itemNameText, limitNumText, possesNumText, necessaryNumText);
            // If the size argument is left out, null is written and the label shows as empty.
            this.sizeText.text = sizeText;
        }

        /// <summary>
        /// ポップアップウィンドウの方の処理
        /// </summary>
        /// <param name="itemParts"></param>
        public override void SetPopUpUI(ItemParts itemParts)
        {
            base.SetPopUpUI(itemParts);
            // The cast requires the argument to be a FurnitureParts. Any other ItemParts type
            // throws InvalidCastException.
            this.sizeText.text = ((FurnitureParts)itemParts).sizeText.text;
        }
    }
}
