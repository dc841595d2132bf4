/*
 * Fills the deck detail screen and switches it between the main and sub deck. Initialize fills the
 * count and cost widgets from six card lists, where null entries are empty slots, and shows either
 * the set-effect skill or a placeholder. OnSetDeckChangeButton shows one deck's tab menu and panel
 * and hides the other's. The two ChangeTab methods copy the current tab index (0, 1 or 2) from one
 * tab menu to the other. They map that index to a DeckDetailModel.Type and send OnChangeTypeTab to
 * the handler on BaseController.Instance's GameObject.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Common;
using Alice.Model.Card;
using Alice.Model.Skill;
using Alice.Model.User;
using Aries;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.Controller.Deck
{
    /// <summary>
    /// デッキ詳細パーツ.
    /// </summary>
    public class DeckDetailParts : MonoBehaviour
    {
        /// <summary>
        /// Controller told to open its equipment menu, but only when the sub deck is shown.
        /// </summary>
        [SerializeField]
        private DeckDetailController deckDetailController;

        // デッキチェンジボタン.
        [SerializeField]
        private GameObject mainDeckChangeButton;

        /// <summary>
        /// Shown while the main deck is displayed and hidden while the sub deck is, the reverse of
        /// mainDeckChangeButton.
        /// </summary>
        [SerializeField]
        private GameObject subDeckChangeButton;

        // SUBデッキカードえらびーぱ.
        [SerializeField]
        private GameObject subDeckCardSelectParts;

        // MAINデッキカードえらびーぱ.
        [SerializeField]
        private GameObject mainDeckCardSelectParts;

        // サポートデッキカードタブめにゅーぱーつ.
        [SerializeField]
        private View.Deck.SupportDeckCardTabMenuParts subDeckCardTabMenuParts;

        // メインデッキカードタブめにゅーぱーつ.
        [SerializeField]
        private View.Deck.MainDeckCardTabMenuParts mainDeckCardTabMenuParts;

        // サブデッキカードエリアテキスト.
        [SerializeField]
        private Text subDeckCardSelectCountValueText;

        // メインデッキカードエリアテキスト.
        [SerializeField]
        private Text mainDeckCardSelectCountValueText;

        // メインデッキカードコストエリアテキスト.
        [SerializeField]
        private Text mainDeckCardSelectCostValueText;

        // メイン装備パーツ.
        [SerializeField]
        private GameObject mainWeaponCardSelectParts;

        /// <summary>
        /// Main equipment count: non-null entries in the list against userModel.MaxDeckCardNum, so
        /// slots [A, null, B] count as 2. The lists must be non-null, because LINQ Where throws on
        /// a null source.
        /// </summary>
        [SerializeField]
        private View.Deck.DeckCardCountParts mainWeaponCardCountParts;

        /// <summary>
        /// Main equipment cost: the DeckCost of non-null entries summed against userModel.DeckCost.
        /// A null slot adds 0, so [A cost 3, null, B cost 5] gives 8.
        /// </summary>
        [SerializeField]
        private View.Deck.DeckCostParts mainWeaponCostParts;

        // メイン防具パーツ.
        [SerializeField]
        private GameObject mainProtectorCardSelectParts;

        /// <summary>
        /// Main protector count, checked against a fixed limit of 4 rather than a userModel value.
        /// </summary>
        [SerializeField]
        private View.Deck.DeckCardCountParts mainProtectorCardCountParts;

        // メインアートパーツ.
        [SerializeField]
        private GameObject mainArtCardSelectParts;

        /// <summary>
        /// Main art count, checked against a fixed limit of 5 rather than a userModel value.
        /// </summary>
        [SerializeField]
        private View.Deck.DeckCardCountParts mainArtCardCountParts;

        // 出現スキルシリーズタイトルテキスト.
        [SerializeField]
        private Text setEffectSeriesTitleText;

        // 出現スキルシリーズ詳細テキスト.
        [SerializeField]
        private Text setEffectSeriesDetaiText;

        // 補助装備カードせれくとぱーつ.
        [SerializeField]
        private GameObject subWeaponCardSelectParts;

        // 補助装備カードカウントパーツ.
        [SerializeField]
        private View.Deck.DeckCardCountParts subWeaponCardCountParts;

        // 補助装備カード総量パーツ.
        [SerializeField]
        private View.Deck.DeckCostParts subWeaponCostParts;

        // 補助防御カードせれくとぱーつ.
        [SerializeField]
        private GameObject subProtectorCardSelectParts;

        // 補助防御カードカウントパーツ.
        [SerializeField]
        private View.Deck.DeckCardCountParts subProtectorCardCountParts;

        // 補助防御カード総量パーツ.
        [SerializeField]
        private View.Deck.DeckCostParts subProtectorCostParts;

        // 補助芸術カードせれくとぱーつ.
        [SerializeField]
        private GameObject subArtCardSelectParts;

        // 補助芸術カードカウントパーツ.
        [SerializeField]
        private View.Deck.DeckCardCountParts subArtCardCountParts;

        // 補助芸術カード総量パーツ.
        [SerializeField]
        private View.Deck.DeckCostParts subArtCostParts;

        // 空デッキ表示.
        [SerializeField]
        private GameObject mainDeckDetailParts;

        // 空デッキ表示.
        [SerializeField]
        private GameObject subDeckDetailParts;

        // おすすめ高めオブジェ.
        [SerializeField]
        private GameObject mainRecommendAnimator;

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="mainWeaponCardList">メイン装備カードリスト.</param>
        /// <param name="mainProtectorCardList">メイン防具カードリスト.</param>
        /// <param name="mainArtCardList">メインアートカードリスト.</param>
        /// <param name="subWeaponCardList">サブ装備カードリスト.</param>
        /// <param name="subProtectorCardList">サブ防具カードリスト.</param>
        /// <param name="subArtCardList">サブアートカードリスト.</param>
        /// <param name="skillMstModel">セットスキル内容モデル.</param>
        /// <param name="userModel">ユーザ定義数値モデル.</param>
        public void Initialize(
            List<CardModel> mainWeaponCardList,
            List<CardModel> mainProtectorCardList,
            List<CardModel> mainArtCardList,
            List<CardModel> subWeaponCardList,
            List<CardModel> subProtectorCardList,
            List<CardModel> subArtCardList,
            SkillMstModel skillMstModel,
            UserModel userModel)
        {
            // メイン装備数.
            this.mainWeaponCardCountParts.Initialize(
                mainWeaponCardList.Where(cardModel => cardModel != null).Count(),
                userModel.MaxDeckCardNum);

            // メイン装備総量.
            this.mainWeaponCostParts.Initialize(
                mainWeaponCardList.Sum(cardModel => cardModel == null ? 0 : cardModel.DeckCost),
                userModel.DeckCost);

            // メイン防具数.
            this.mainProtectorCardCountParts.Initialize(
                mainProtectorCardList.Where(cardModel => cardModel != null).Count(),
                4);

            // メインアート数.
            this.mainArtCardCountParts.Initialize(
                mainArtCardList.Where(cardModel => cardModel != null).Count(),
                5);

            // サブ装備数.
            this.subWeaponCardCountParts.Initialize(
                subWeaponCardList.Where(cardModel => cardModel != null).Count(),
                userModel.MaxSubDeckCardNum);

            // サブ防具数.
            this.subProtectorCardCountParts.Initialize(
                subProtectorCardList.Where(cardModel => cardModel != null).Count(),
                userModel.MaxSubDeckCardNum);

            // サブアート数.
            this.subArtCardCountParts.Initialize(
                subArtCardList.Where(cardModel => cardModel != null).Count(),
                userModel.MaxSubDeckCardNum);

            // A null skill means no set effect, and the else branch writes the placeholders. The
            // name is wrapped in a rich-text color tag, so it shows colored only if the Text has
            // rich text enabled.
            if (skillMstModel != null)
            {
                // スキル名.
                setEffectSeriesTitleText.text = "<color=#B42F00>" + skillMstModel.Name + "</color>";

                // スキル概要.
                setEffectSeriesDetaiText.text = skillMstModel.Description;
            }
            else
            {
                // Writes the same placeholders that callers get by calling ResetSetEffectSkill
                // directly, which clears the skill without touching the counts.
                this.ResetSetEffectSkill();
            }
        }

        /// <summary>
        /// スキルリセット.
        /// </summary>
        public void ResetSetEffectSkill()
        {
            // スキル名.
            setEffectSeriesTitleText.text = "-";

            // スキル概要.
            setEffectSeriesDetaiText.text = "未發動。";
        }

        /// <summary>
        /// デッキ変更ボタンを押した時の挙動.
        /// </summary>
        /// <param name="isMainDeckChange">メインデッキ変更かどうか.</param>
        public void OnSetDeckChangeButton(bool isMainDeckChange)
        {
            // Each setting below mirrors its partner, so after the call exactly one of the main
            // and sub tab menus and detail panels is active. The change button for the deck now
            // shown is hidden, and the button for the other deck is shown.
            this.mainDeckChangeButton.SetActive(!isMainDeckChange);
            this.mainDeckCardTabMenuParts.gameObject.SetActive(isMainDeckChange);
            this.mainDeckDetailParts.SetActive(isMainDeckChange);

            this.subDeckChangeButton.SetActive(isMainDeckChange);
            this.subDeckCardTabMenuParts.gameObject.SetActive(!isMainDeckChange);
            this.subDeckDetailParts.SetActive(!isMainDeckChange);

            // Only a switch to the sub deck notifies the controller; a switch back to the main
            // deck sends nothing.
            if (!isMainDeckChange)
            {
                // サブデッキ選択時は装備メニューを出す.
                this.deckDetailController.WhenSubEquipmentButtonClicked();
            }
        }

        /// <summary>
        /// メインタブからサブタブへ変更.
        /// </summary>
        public void ChangeTabMainToSub()
        {
            // Opens the sub menu on the same index the main menu has selected, so the category
            // stays the same across decks.
            this.subDeckCardTabMenuParts.OnSetSupportDeckCardTabButton(this.mainDeckCardTabMenuParts.MainDeckCardType);
            // Kept for any index outside 0 to 2, because the default case leaves it unchanged. For
            // example, index 1 becomes SubProtector and index 7 stays SubWeapon.
            var deckType = Model.Deck.DeckDetailModel.Type.SubWeapon;

            switch (this.mainDeckCardTabMenuParts.MainDeckCardType)
            {
                case 0:
                    deckType = Model.Deck.DeckDetailModel.Type.SubWeapon;
                    break;
                case 1:
                    deckType = Model.Deck.DeckDetailModel.Type.SubProtector;
                    break;
                case 2:
                    deckType = Model.Deck.DeckDetailModel.Type.SubArt;
                    break;
                default:
                    break;
            }

            // Sends the event through Unity's ExecuteEvents with null event data to the
            // IDeckDetailEventHandler on BaseController.Instance's GameObject. If that object has
            // no such handler, nothing is called.
            ExecuteEvents.Execute<EventHandler.Deck.IDeckDetailEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnChangeTypeTab(deckType);
            });
        }

        /// <summary>
        /// サブタブからメインタブへ変更.
        /// </summary>
        public void ChangeTabSubToMain()
        {
            // Mirrors ChangeTabMainToSub: the sub menu's index is applied to the main menu, then
            // mapped to a main type.
            this.mainDeckCardTabMenuParts.OnSetMainDeckCardTabButton(this.subDeckCardTabMenuParts.SupportDeckCardType);
            // Kept for any index outside 0 to 2, so an unknown index falls back to MainWeapon.
            var deckType = Model.Deck.DeckDetailModel.Type.MainWeapon;

            switch (this.subDeckCardTabMenuParts.SupportDeckCardType)
            {
                case 0:
                    deckType = Model.Deck.DeckDetailModel.Type.MainWeapon;
                    break;
                case 1:
                    deckType = Model.Deck.DeckDetailModel.Type.MainProtector;
                    break;
                case 2:
                    deckType = Model.Deck.DeckDetailModel.Type.MainArt;
                    break;
                default:
                    break;
            }

            // Same target as the main-to-sub path, so one handler receives both directions.
            ExecuteEvents.Execute<EventHandler.Deck.IDeckDetailEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnChangeTypeTab(deckType);
            });
        }

        /// <summary>
        /// おすすめ装備取得ボタンアニメ切り替え.
        /// </summary>
        /// <param name="isActive">おすすめ装備輝かせるかどうか.</param>
        public void SetMainRecommendButtonAnimation(bool isActive)
        {
            // Whether the recommend highlight shows depends only on whether this object is active.
            this.mainRecommendAnimator.SetActive(isActive);
        }
    }
}
