using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Common;
using Alice.Model.Card;

namespace Alice.View.Job
{
    /// <summary>
    /// 武器種アイコンView
    /// </summary>
    public class WeaponCardDetailIcon : MonoBehaviour
    {
        /// <summary>武器種アイコンのイメージ</summary>
        [SerializeField] private Image weaponCardDetailIconImage = null;

        /// <summary>
        /// 武器種アイコン (weaponType is a CardDetailType weapon value, 1 to 8)
        /// </summary>
        public void SetWeaponCardDetailIconView(int weaponType)
        {
            // A negative type is logged and leaves the current sprite in place.
            if (weaponType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            weaponCardDetailIconImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)weaponType);
        }
    }
}
