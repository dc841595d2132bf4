/*
 * Item reward whose icon is loaded asynchronously from the item master model; until the loader's
 * callback runs, Sprite is null and IsReadySprite is false.
 */
using Alice.AssetBundle.Item;
using Alice.Model.Item;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsItemModel : QuestBaseRewardModel
    {
        private ItemMstModel itemMstModel;

        public QuestRewardAsItemModel(ItemMstModel itemMstModel)
        {
            this.itemMstModel = itemMstModel;
            // The coroutine starts in the constructor, so every item reward begins loading as soon
            // as the factory creates it.
            var process = AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, (Sprite sprite) =>
            {
                this.sprite = sprite;
            });
            AriesCoroutine.Process(process, null);
        }

        public override Sprite Sprite
        {
            get
            {
                return this.sprite;
            }
        }

        public override bool IsReadySprite
        {
            get
            {
                return this.sprite != null;
            }
        }

        public override string Name
        {
            get
            {
                // Name and asset names come from the item master model passed in.
                return itemMstModel.Name;
            }
        }

        public override string AssetBundleName
        {
            get
            {
                return itemMstModel.AssetBundleName;
            }
        }

        public override string ResourceName
        {
            get
            {
                return itemMstModel.ResourceName;
            }
        }
    }
}
