/*
 * Card reward whose icon is loaded asynchronously; the sprite stays null and IsReadySprite stays
 * false until the loader's callback stores it.
 */
using Alice.AssetBundle.Card;
using Alice.Model.Card;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsCardModel : QuestBaseRewardModel
    {
        private CardMstModel cardMstModel;

        public QuestRewardAsCardModel(CardMstModel cardMstModel)
        {
            this.cardMstModel = cardMstModel;
            // Starts the card sprite load as a coroutine when the model is created; the callback
            // fills sprite later, so readers must check IsReadySprite.
            var process = AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(cardMstModel, (Sprite sprite) =>
            {
                this.sprite = sprite;
            }, false);
            AriesCoroutine.Process(process, null);
        }

        public override Sprite Sprite
        {
            get
            {
                return sprite;
            }
        }

        public override bool IsReadySprite
        {
            get
            {
                return sprite != null;
            }
        }

        /// <summary>
        /// Name and asset names come straight from the card master model passed in.
        /// </summary>
        public override string Name
        {
            get
            {
                return cardMstModel.Name;
            }
        }

        public override string AssetBundleName
        {
            get
            {
                return cardMstModel.AssetBundleName;
            }
        }

        public override string ResourceName
        {
            get
            {
                return cardMstModel.ResourceName;
            }
        }
    }
}
