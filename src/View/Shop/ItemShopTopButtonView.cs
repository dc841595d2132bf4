/*
 * Drives one item shop top button's look: which badge shows, the owned/max count label, and the
 * shop kind that the transition button hands to its handler. Two SetBadge overloads take either
 * two flags or a master icon type number.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler;
using Alice.Controller.Shop;

namespace Alice.View.Shop
{
    // ItemShopTopView用のボタンごとの見た目のClass
    public class ItemShopTopButtonView : MonoBehaviour
    {
        [SerializeField]
        private Image newBadgeImage;
        [SerializeField]
        private Image limitedBadgeImage;
        [SerializeField]
        private Text possessionText;
        [SerializeField]
        private ItemShopTopController.ItemShopTopButtonType extensionType;

        private const string possessionStrDelimiter = "/";        

        public ItemShopTopController.ItemShopTopButtonType ExtensionType { get { return this.extensionType; } }

        /// <summary>
        /// Limited wins over new: with both true, only the limited badge shows. With both false,
        /// the last branch hides both badges.
        /// </summary>
        public void SetBadge(bool newBadge, bool limitedBadge)
        {
            if( limitedBadge )
            {
                this.newBadgeImage.gameObject.SetActive(false);
                this.limitedBadgeImage.gameObject.SetActive(limitedBadge);
            }
            else if( newBadge )
            {
                this.newBadgeImage.gameObject.SetActive(newBadge); // trueが来る
                this.limitedBadgeImage.gameObject.SetActive(false);
            }
            else    // 基本ありえないと思うけど
            {
                this.newBadgeImage.gameObject.SetActive(newBadge); // ↓少なくともどちらか片方はfalse
                this.limitedBadgeImage.gameObject.SetActive(limitedBadge);
            }
        }

        /// <summary>
        /// Each badge shows only when icontype equals its enum value, so any other number hides
        /// both.
        /// </summary>
        public void SetBadge(int icontype)
        {
            this.limitedBadgeImage.gameObject.SetActive(icontype == (int)NhMstMenuDroppedItemResourceIconType.LimitedIcon);
            this.newBadgeImage.gameObject.SetActive(icontype == (int)NhMstMenuDroppedItemResourceIconType.NewIcon);
        }

        // 持有している枚数のテキストの見た目を変更
        public void SetCount(int currentCount, int maxCount)
        {
            // カウントが範囲外なら修正
            currentCount = Mathf.Clamp(currentCount, 0, maxCount);
            // currentCount is clamped against the incoming maxCount before maxCount itself is
            // clamped; e.g. current 12 with max 10 gives 10/10.
            maxCount = Mathf.Clamp(maxCount, 0, System.Int32.MaxValue);

            // Only the current count is wrapped in a rich-text color tag and it is not
            // digit-grouped, while max uses "#,0"; e.g. 1200 of 3000 renders as 1200/3,000 with
            // the first number colored.
            string possessionStr = string.Format("<color=#{0}>", "B42F00") + currentCount.ToString() + "</color>";
            possessionStr += possessionStrDelimiter + maxCount.ToString("#,0");

            possessionText.text = possessionStr;
        }
    }
}
