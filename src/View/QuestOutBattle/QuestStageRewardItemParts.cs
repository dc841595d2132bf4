/*
 * Shows a reward item's name, description and picture. One Initialize looks the item up by master
 * id, fills both texts and loads its sprite. The other takes an ObjectType without an id and fills
 * only the texts, leaving the picture to a direct SetImage(Sprite) call.
 */
using Alice.AssetBundle.Item;
using Alice.Config;
using Alice.Model.Common;
using Alice.Model.Item;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRewardItemParts : MonoBehaviour
    {
        [SerializeField]
        [Header("報酬名")]
        private Text rewardItemNameValueText;
        [SerializeField]
        [Header("説明文")]
        private Text rewardItemDescriptionText;
        [Header("画像")]
        [SerializeField]
        private Image rewardItemImage;

        public void Initialize(int objectId)
        {
            var itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(objectId);

            rewardItemNameValueText.text = itemMstModel.Name;
            rewardItemDescriptionText.text = itemMstModel.Description;

            SetImage(itemMstModel);
        }

        public void SetImage(ItemMstModel itemMstModel)
        {
            AriesCoroutine.Process(
                AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, res =>
            {
                if (rewardItemImage == null)
                {
                    return;
                }

                // Goes through SetImage(Sprite), so the image is enabled only once a sprite has
                // been set.
                SetImage(res);
            }));
        }

        public void Initialize(ObjectType objectType)
        {
            // The config ObjectType is cast to ObjectModel.ObjectType by its numeric value.
            rewardItemNameValueText.text = ObjectModel.GetNoIdObjectName((ObjectModel.ObjectType)objectType);
            rewardItemDescriptionText.text = ObjectModel.GetNoIdObjectDescription((ObjectModel.ObjectType)objectType);
        }

        public void SetImage(Sprite sprite)
        {
            rewardItemImage.sprite = sprite;
            rewardItemImage.enabled = true;
        }
    }
}
