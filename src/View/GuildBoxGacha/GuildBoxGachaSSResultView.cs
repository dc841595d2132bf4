/*
 * Drives the result panel for a guild box gacha draw whose gained object can be kept or returned.
 * Initialize fills the image and message from the response, records a display name in
 * gachaGetName, shows the remaining return count and sets up the get and return buttons. One of
 * four handlers then finishes the panel: get or return, each with or without an achievement reward
 * record. Each handler first swaps the choice buttons for the OK button, then rewrites the
 * message. gachaGetName is the state that Initialize shares with the get handlers.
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
     * @class GuildBoxGachaSSResultView
     * @extends MonoBehaviour
     */
    public class GuildBoxGachaSSResultView : MonoBehaviour
    {
        /// <summary>
        /// Initialize hides this object, and only the return handlers show it, in place of
        /// gachaResultSSRareCardGetView.
        /// </summary>
        [SerializeField]
        private GameObject itemClearBouns_move;

        [SerializeField]
        private Sprite     crystalImage;

        [SerializeField]
        private GameObject gachaResultSSRareCardGetView;

        [SerializeField]
        private Image     cardImage;

        [SerializeField]
        private Text      guildBoxGachaResultText;

        [SerializeField]
        private Text      guildBoxGachaRemainText;

        /// <summary>
        /// returnButton and noReturnButton are alternatives chosen by remainReturnCount in
        /// Initialize. Either click handler hides both.
        /// </summary>
        [SerializeField]
        private GameObject returnButton;

        [SerializeField]
        private GameObject noReturnButton;

        [SerializeField]
        private GameObject getButton;

        [SerializeField]
        private GameObject oKButton;

        private string    gachaRewardColor = "#e34500";
        /// <summary>
        /// The display name of the gained object. For items and cards it is set only when the
        /// sprite load callback runs, so it stays empty until then.
        /// </summary>
        private string    gachaGetName = string.Empty;

        /**
         * Initialize
         * @brief 初期化処理
         * @param[in] gachaExecRes GetGuildBoxGachaExecRes
         */
        public void Initialize(GetGuildBoxGachaExecRes gachaExecRes)
        {
            // A missing card image or a null response returns before any panel state changes.
            if ((null == this.cardImage) || (gachaExecRes == null))
            {
                return;
            }

            switch ((ObjectType)gachaExecRes.gainObject.objectType)
            {
                // アイテムの場合
                case ObjectType.Item:
                case ObjectType.RareItem:
                {
                    // The image stays hidden while the sprite loads, and the callback shows it
                    // with the new sprite.
                    this.cardImage.gameObject.SetActive(false);
                    ItemMstModel itemMstModel =  ItemMstModelRepository.Instance.GetByItemMstId(gachaExecRes.gainObject.objectId);
                    this.StartCoroutine(ItemAssetLoader.Instance.LoadItemSprite(itemMstModel, (res) => {
                        this.cardImage.sprite = res;
                        this.cardImage.gameObject.SetActive(true);
                        this.gachaGetName = itemMstModel.Name;
                        this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "。";
                    }));

                    break;
                }
                // カード(武器含む)の場合
                case ObjectType.Card:
                case ObjectType.RareCard:
                {
                    this.cardImage.gameObject.SetActive(false);
                    // カードの場合
                    CardMstModel cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(gachaExecRes.gainObject.objectId);
                    this.StartCoroutine(CardAssetLoader.Instance.LoadCardLSprite(cardMstModel, (res) => {
                        cardImage.sprite = res;
                        this.cardImage.gameObject.SetActive(true);
                        this.gachaGetName = cardMstModel.Name;
                        this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "。";
                    }));

                    break;
                }
                // 金額の場合
                case ObjectType.Money:
                    this.cardImage.sprite = LocalImageAssetProvider.Instance.GetGoldImage();
                    this.cardImage.gameObject.SetActive(true);
                    // Gold and crystals need no master lookup or asset load, so the name, image
                    // and text are all set at once.
                    this.gachaGetName = gachaExecRes.gainObject.num + "金幣";
                    this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "。";

                    break;

                // 魔晶石の場合
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    this.cardImage.sprite = LocalImageAssetProvider.Instance.GetCrystalImage();
                    this.cardImage.gameObject.SetActive(true);
                    this.gachaGetName = "魔晶石×" + gachaExecRes.gainObject.num;
                    this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "。";

                    break;
            }

            // This runs right after the switch, before item or card sprites have loaded, so the
            // buttons can appear while the image is still hidden.
            this.itemClearBouns_move.SetActive(false);
            this.gachaResultSSRareCardGetView.SetActive(true);
            // The "#,0" format groups thousands, so a remainReturnCount of 1500 prints as 1,500
            // inside a color tag.
            this.guildBoxGachaRemainText.text = "可退貨次數：剩下 <color=#d66529>" + gachaExecRes.gainObject.remainReturnCount.ToString("#,0") + "</color> 次";
            this.guildBoxGachaRemainText.gameObject.SetActive(true);
            
            // A count of 2 shows the return button, while 0 shows the no-return button instead.
            // The get button shows in either case, and OK stays hidden until a choice is made.
            if(gachaExecRes.gainObject.remainReturnCount > 0)
            {
                this.returnButton.SetActive(true);
            }
            else
            {
                this.noReturnButton.SetActive(true);
            }
            this.getButton.SetActive(true);
            this.oKButton.SetActive(false);
        }

        /// <summary>
        /// Handles a get click that also earned an achievement reward. It swaps the buttons first,
        /// then writes the message.
        /// </summary>
        public void OnGachaResultGetButtonClickGachaRewardView(Alice.Data.GuildBoxGacha.RewardDataRecord rewardData)
        {
            this.GachaResultGetButtonClickUIView();

            string getTargetName = string.Empty;

            switch ((ObjectType)rewardData.objectType)
            {
                // アイテムの場合
                case ObjectType.Item:
                case ObjectType.RareItem:
                {
                    ItemMstModel itemMstModel =  ItemMstModelRepository.Instance.GetByItemMstId(rewardData.objectId);
                    getTargetName = "「" + itemMstModel.Name + "」" + rewardData.num + "個";
                    break;
                }
                // カード(武器含む)の場合
                case ObjectType.Card:
                case ObjectType.RareCard:
                {
                    // カードの場合
                    CardMstModel cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(rewardData.objectId);
                    getTargetName = "「" + cardMstModel.Name + "」" + rewardData.num + "個";
                    break;
                }
                // 金額の場合
                case ObjectType.Money:
                    getTargetName = "「" + rewardData.num + "金幣」";
                    break;

                // 魔晶石の場合
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    getTargetName = "「魔晶石×" + rewardData.num + "」";
                    break;
            }

            // The message uses the name stored by Initialize and the reward's drawNum; a drawNum
            // of 10 adds a colored size-28 line containing 10.
            this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "\n\n<size=28><color=" + this.gachaRewardColor + ">" + rewardData.drawNum + "次達成報酬。</color></size>"; 
        }

        /// <summary>
        /// Handles a plain get: it makes the same button swap and reduces the message to the gained
        /// name from Initialize.
        /// </summary>
        public void OnGachaResultGetButtonClickView()
        {
            this.GachaResultGetButtonClickUIView();

            this.guildBoxGachaResultText.text = "已獲得" + this.gachaGetName + "。"; 
        }

        /// <summary>
        /// Handles a return with an achievement reward. crystalCountInt is the crystal amount shown
        /// for the return, and the reward's label is built per object type.
        /// </summary>
        public void OnGachaResultReturnButtonClickGachaRewardView( int crystalCountInt , Alice.Data.GuildBoxGacha.RewardDataRecord rewardData)
        {
            this.GachaResultReturnButtonClickUIView();
            string returnedGetTargetName = string.Empty;

            // Items and cards take their name from master data with the count after it, so num 3
            // gives the bracketed name followed by 3. Money and crystals put the amount inside the
            // brackets.
            switch ((ObjectType)rewardData.objectType)
            {
                // アイテムの場合
                case ObjectType.Item:
                case ObjectType.RareItem:
                {
                    ItemMstModel itemMstModel =  ItemMstModelRepository.Instance.GetByItemMstId(rewardData.objectId);
                    returnedGetTargetName = "「" + itemMstModel.Name + "」" + rewardData.num + "個";
                    break;
                }
                // カード(武器含む)の場合
                case ObjectType.Card:
                case ObjectType.RareCard:
                {
                    // カードの場合
                    CardMstModel cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(rewardData.objectId);
                    returnedGetTargetName = "「" + cardMstModel.Name + "」" + rewardData.num + "個";
                    break;
                }
                // 金額の場合
                case ObjectType.Money:
                    returnedGetTargetName = "「" + rewardData.num + "金幣」";
                    break;

                // 魔晶石の場合
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    returnedGetTargetName = "「魔晶石×" + rewardData.num + "」";
                    break;
            }

            // Joins the return line containing crystalCountInt (for example 50), then the reward
            // label, then the drawNum line.
            this.guildBoxGachaResultText.text = "將獲得的武器退貨\n獲得" + crystalCountInt + "個魔晶石。已獲得" + returnedGetTargetName + "\n\n<size=28><color=" + this.gachaRewardColor + ">" + rewardData.drawNum + "次達成報酬。</color></size>"; 
        }

        /// <summary>
        /// Handles a return with no reward: only the crystal line is written, and gachaGetName is
        /// not used.
        /// </summary>
        public void OnGachaResultReturnButtonClickView(int crystalCountInt)
        {
            this.GachaResultReturnButtonClickUIView();

            this.guildBoxGachaResultText.text = "將獲得的武器退貨\n獲得" + crystalCountInt + "個魔晶石。"; 
        }

        /// <summary>
        /// Shared by both get handlers. It hides the remain text and every choice button, leaving
        /// only OK.
        /// </summary>
        private void GachaResultGetButtonClickUIView()
        {
            this.guildBoxGachaRemainText.gameObject.SetActive(false);
            this.returnButton.SetActive(false);
            this.noReturnButton.SetActive(false);
            this.getButton.SetActive(false);
            this.oKButton.SetActive(true);
        }

        /// <summary>
        /// Shared by both return handlers. Unlike the get version, it also hides the card view and
        /// shows itemClearBouns_move.
        /// </summary>
        private void GachaResultReturnButtonClickUIView()
        {
            this.guildBoxGachaRemainText.gameObject.SetActive(false);
            this.gachaResultSSRareCardGetView.SetActive(false);
            this.itemClearBouns_move.SetActive(true);
            this.returnButton.SetActive(false);
            this.noReturnButton.SetActive(false);
            this.getButton.SetActive(false);
            this.oKButton.SetActive(true);
        }
    }
}
