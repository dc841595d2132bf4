/*
 * Shows the small card-type icon for an integer card type.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using Alice.Model.Card;
using Alice.AssetBundle.Common;

namespace Alice.View.QuestOutBattle
{
    public class JobSpecialEffectView : MonoBehaviour
    {
        [SerializeField]
        private Image jobSpecialEffectImage;

        public void SetUI(int cardType)
        {
            // The int is cast directly to CardDetailType, and the sprite comes from the shared
            // LocalImageAssetProvider singleton.
            jobSpecialEffectImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)cardType);
        }
    }
}
