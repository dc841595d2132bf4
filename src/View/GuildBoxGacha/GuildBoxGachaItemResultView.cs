/*
 * Fills a result panel for one guild box gacha draw from the server response: an image, a message
 * naming what was gained, and an optional line for achievement rewards. Initialize branches on the
 * gained object's type. Items and cards load their sprite through a coroutine and write the text
 * in its callback, while gold and crystals use local images at once. SetCountReward appends to
 * whatever text is already present, so it runs only after the main message is written.
 */
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Common;
using Alice.AssetBundle.Item;
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Net.Http.GuildBoxGacha;
using Alice.Util;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.GuildBoxGacha
{
    /**
     * @brief ガチャ結果画面（アイテム）クラス
     * @class GuildBoxGachaItemResultView
     * @extends MonoBehaviour
     */
    public class GuildBoxGachaItemResultView : MonoBehaviour
    {
        [SerializeField]
        private Image     itemImage;

        [SerializeField]
        private Text      questResultRewardItemValueText;

        /// <summary>
        /// A rich-text color value that is inserted into the color tag of the reward line.
        /// </summary>
        private string    gachaRewardColor = "#e34500";

        /**
         * Initialize
         * @brief 初期化処理
         * @param[in] gachaExecRes GetGuildBoxGachaExecRes
         * @param[in] countReward 
         */
        public void Initialize(GetGuildBoxGachaExecRes gachaExecRes , int countReward)
        {
            // A null response leaves the panel untouched.
            if(gachaExecRes == null)
            {
                return;
            }

            // Object types not listed here match no case, so the image and text stay as they were
            // and the reward line is skipped.
            switch ((ObjectType)gachaExecRes.gainObject.objectType)
            {
                // アイテムの場合
                case ObjectType.Item:
                case ObjectType.RareItem:
                {
                    // The image is hidden until the asynchronous sprite load finishes, and the
                    // callback shows it again with the loaded sprite.
                    this.itemImage.gameObject.SetActive(false);
                    ItemMstModel itemMstModel =  ItemMstModelRepository.Instance.GetByItemMstId(gachaExecRes.gainObject.objectId);
                    this.StartCoroutine(ItemAssetLoader.Instance.LoadItemSprite(itemMstModel, (res) => {
                        this.itemImage.sprite = res;
                        this.itemImage.gameObject.SetActive(true);
                        this.questResultRewardItemValueText.text = "已獲得" + itemMstModel.Name + "。";
                        // This is called inside the callback, after the text is set, because it
                        // appends to that text; the text assignment above would replace anything
                        // appended earlier.
                        this.SetCountReward(countReward);
                    }));

                    break;
                }
                // カード(武器含む)の場合
                case ObjectType.Card:
                case ObjectType.RareCard:
                {
                    this.itemImage.gameObject.SetActive(false);
                    // カードの場合
                    Alice.Model.Card.CardMstModel cardMstModel = Alice.Model.Card.CardMstModelRepository.Instance.GetByCardMstId(gachaExecRes.gainObject.objectId);
                    this.StartCoroutine(CardAssetLoader.Instance.LoadCardLSprite(cardMstModel, (res) => {
                        itemImage.sprite = res;
                        this.itemImage.gameObject.SetActive(true);
                        this.questResultRewardItemValueText.text = "已獲得" + cardMstModel.Name + "。";
                        this.SetCountReward(countReward);
                    }));

                    break;
                }
                // 金額の場合
                case ObjectType.Money:
                    this.itemImage.sprite = LocalImageAssetProvider.Instance.GetGoldImage();
                    this.itemImage.gameObject.SetActive(true);
                    this.questResultRewardItemValueText.text = "已獲得" + gachaExecRes.gainObject.num + "金幣。";
                    this.SetCountReward(countReward);
                    break;

                // 魔晶石の場合
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    this.itemImage.sprite = LocalImageAssetProvider.Instance.GetCrystalImage();
                    this.itemImage.gameObject.SetActive(true);
                    this.questResultRewardItemValueText.text = "已獲得魔晶石×" + gachaExecRes.gainObject.num + "。";
                    this.SetCountReward(countReward);
                    break;
            }
        }

        private void SetCountReward(int countReward)
        {
            // Zero or negative counts add nothing. A count of 3 appends a blank line and then a
            // size-28 colored line containing 3.
            if(countReward > 0)
            {
                this.questResultRewardItemValueText.text = questResultRewardItemValueText.text + "\n\n<size=28><color=" + this.gachaRewardColor + ">已獲得" + countReward + "次達成報酬。</color></size>";
            }
        }
    }
}
