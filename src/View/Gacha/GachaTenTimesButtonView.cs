/*
 * Ten-pull button that first applies the inherited one-time SetUI to its gacha data and then shows
 * a rate badge. The badge's parent is hidden when the sprite is null or is the provider's empty
 * image; otherwise it gets the sprite and is shown. Without a rarityImage, only the inherited
 * setup runs.
 */
using Alice.AssetBundle.Common;
using Alice.Model.Gacha;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャ10回ボタンView
    /// </summary>
    public class GachaTenTimesButtonView : GachaOneTimeButtonView
    {
        [SerializeField]
        private Image rarityImage;

        public void SetUI(GachaMstModel tenGachaMstModel, Sprite rateSprite)
        {
            this.SetUI(tenGachaMstModel);

            if (this.rarityImage == null)
            {
                return;
            }
            if (rateSprite == null || rateSprite == SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetEmptyImage())
            {
                this.rarityImage.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                this.rarityImage.sprite = rateSprite;
                this.rarityImage.transform.parent.gameObject.SetActive(true);
            }
        }
    }
}
