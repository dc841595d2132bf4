/*
 * Shows a single login bonus stamp. Init stores an object type, id and count and hides the icon,
 * frame, fade and rarity images. Instantiate then picks the icon source for that type and writes
 * the count. Card, item and character icons load asynchronously and are applied in callbacks,
 * while money and coin icons come synchronously from the local image provider. The frame and fade
 * setters toggle the frame and stamp objects; frameImage and rarityImage may be unassigned and are
 * null-checked, while itemIconImage and fadeImage are used directly.
 */
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Character;
using RenvaNix.Core.Common;

namespace Alice.View.MyPage
{
    /// <summary>
    /// スタンプ画像
    /// </summary>
    public class StampPartsView : MonoBehaviour
    {
        /// <summary>
        /// フレーム画像
        /// </summary>
        [SerializeField]
        private Image frameImage;

        /// <summary>
        /// アイテムアイコン画像
        /// </summary>
        [SerializeField]
        private Image itemIconImage;

        /// <summary>
        /// フェード画像
        /// </summary>
        [SerializeField]
        private Image fadeImage;

        /// <summary>
        /// 加算数表示
        /// </summary>
        [SerializeField]
        private Text numberText;

        [SerializeField]
        private GameObject stampImageObj;

        [SerializeField]
        private Image rarityImage;

        /// <summary>
        /// Public so that SpecialLoginBonusPopup can collect each part's animator into its
        /// StampAnimators array.
        /// </summary>
        public Animator stampAnimators;

        private Config.ObjectType objectType;

        private int objectId;

        private int count;

        /// <summary>
        /// Hides every image first, so the icon stays hidden until Instantiate or a load callback
        /// enables it again.
        /// </summary>
        public void Init(Config.ObjectType objectType, int objectId, int count)
        {
            if (frameImage != null)
            {
                frameImage.enabled = false;
            }
            itemIconImage.enabled = false;
            fadeImage.enabled = false;
            if (rarityImage != null)
            {
                rarityImage.enabled = false;
            }
            this.objectType = objectType;
            this.objectId = objectId;
            this.count = count;
        }

        public void Instantiate()
        {
            // Types not listed here leave the icon hidden, but the count text below is still set.
            switch (objectType)
            {
                case Config.ObjectType.Item:
                case Config.ObjectType.RareItem:
                    SetItemImage();
                    break;
                case Config.ObjectType.Card:
                case Config.ObjectType.RareCard:
                    SetCardImage();
                    break;
                case Config.ObjectType.Money:
                    SetImage(SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetGoldImage());
                    break;
                case Config.ObjectType.CurrentCoin:
                case Config.ObjectType.FreeCoin:
                    SetImage(SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetCrystalImage());
                    break;
                case Config.ObjectType.Character:
                    SetCharacterImage();
                    break;
            }
            // "#,0" groups thousands and always shows at least one digit: 1500 becomes "1,500" and
            // 0 becomes "0".
            numberText.text = count.ToString("#,0");
        }

        /// <summary>
        /// true shows both the fade overlay and the stamp object; false hides both.
        /// </summary>
        public void SetFadeImage(bool isGetReward)
        {
            fadeImage.enabled = isGetReward;
            stampImageObj.SetActive(isGetReward);
        }

        /// <summary>
        /// Only the frame changes here; the stamp object keeps its current state.
        /// </summary>
        public void SetNextFrameImage(bool isNextReward)
        {
            if (frameImage != null)
            {
                frameImage.enabled = isNextReward;
            }
        }

        public void SetFrameImage(bool isNowGetReward)
        {
            if (frameImage != null)
            {
                frameImage.enabled = isNowGetReward;
            }
            stampImageObj.SetActive(isNowGetReward);
        }

        /// <summary>
        /// Unlike SetFrameImage, the stamp object takes the opposite state of the frame: true shows
        /// the frame and hides the stamp.
        /// </summary>
        public void SetStambyFrameImage(bool isNowGetReward)
        {
            if (frameImage != null)
            {
                frameImage.enabled = isNowGetReward;
            }
            stampImageObj.SetActive(!isNowGetReward);
        }

        public void SetCardImage()
        {
            var cardMstModel = AriesSingleton<Model.Card.CardMstModelRepository>.Instance.GetByCardMstId(objectId);
            // The callback may run well after this call returns; when a rarity image is assigned,
            // it also sets the rarity sprite from the card master's rarity.
            AriesCoroutine.Process(AriesSingleton<Alice.AssetBundle.Card.CardAssetLoader>.Instance.LoadCardSSprite(cardMstModel, (res) =>
            {
                if (itemIconImage == null)
                {
                    // 画面遷移などで対象のUIが非アクティブ状態でもコールバックが来るので、ハマった時だけ対処
                    return;
                }
                itemIconImage.sprite = res;
                itemIconImage.enabled = true;
                if (rarityImage != null)
                {
                    rarityImage.sprite = SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetRarityImage(cardMstModel.Rarity);
                    rarityImage.enabled = true;
                }
            }), null);
        }

        public void SetItemImage()
        {
            var itemMstModel = AriesSingleton<Model.Item.ItemMstModelRepository>.Instance.GetByItemMstId(objectId);
            AriesCoroutine.Process(AriesSingleton<Alice.AssetBundle.Item.ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, (res) =>
            {
                if (itemIconImage == null)
                {
                    // 画面遷移などで対象のUIが非アクティブ状態でもコールバックが来るので、ハマった時だけ対処
                    return;
                }
                itemIconImage.sprite = res;
                itemIconImage.enabled = true;
            }), null);
        }

        public void SetCharacterImage()
        {
            var characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(objectId);
            AriesCoroutine.Process(AriesSingleton<Alice.AssetBundle.Character.CharacterAssetLoader>.Instance.LoadCharacterIconSprite(characterModel, (res) =>
            {
                if (itemIconImage == null)
                {
                    // 画面遷移などで対象のUIが非アクティブ状態でもコールバックが来るので、ハマった時だけ対処
                    return;
                }
                itemIconImage.sprite = res;
                itemIconImage.enabled = true;
            }), null);
        }

        /// <summary>
        /// Synchronous path, used by Instantiate for money and coin icons.
        /// </summary>
        public void SetImage(Sprite sprite)
        {
            itemIconImage.sprite = sprite;
            itemIconImage.enabled = true;
        }
    }
}
