/*
 * Shows one book of a gacha result and the card inside it. SetOpenable clears any earlier card,
 * hides both rarity effects and enables the book button. SetUI stores the drawn card master model,
 * looks up its sprite by CardMstId in the given dictionary, applies the sprite and the matching
 * rarity effects, and marks the book opened. Open disables the button and fires the animator's
 * open trigger. CurrentBookOrder reports the serialized initial slot until another slot is
 * assigned. Every step that touches a rarity effect skips it when it is null.
 */
namespace Alice.View.Gacha
{
    using System.Collections.Generic;
    using Alice.Model.Card;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ガチャ結果の本1冊分のカード表示（本を開くとカードが見える）
    /// </summary>
    public class GachaCardResultView : MonoBehaviour
    {
        /// <summary>
        /// 本の並び順（10連の本の位置、ガチャログの添字と一致）
        /// </summary>
        public enum BookOrder
        {
            /// <summary>
            /// Numbering starts at 0 and each later member is one higher, so Tenth is 9 and any
            /// index from 0 to 9 casts straight to its slot.
            /// </summary>
            First = 0,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh,
            Eighth,
            Ninth,
            Tenth,
        }

        /// <summary>
        /// 本を開くアニメーターのトリガー名
        /// </summary>
        private const string openTriggerName = "Open";

        /// <summary>
        /// 本の初期位置
        /// </summary>
        [SerializeField]
        private BookOrder initialBookOrder = BookOrder.First;

        /// <summary>
        /// カードイメージ
        /// </summary>
        [SerializeField]
        private Image cardImage = null;

        /// <summary>
        /// 本を開くボタン
        /// </summary>
        [SerializeField]
        private Button bookButton = null;

        /// <summary>
        /// 本のアニメーター
        /// </summary>
        [SerializeField]
        private Animator bookAnimator = null;

        /// <summary>
        /// カード表示のキャンバス
        /// </summary>
        [SerializeField]
        private Canvas canvas = null;

        /// <summary>
        /// Null means no slot has been assigned yet. Once the setter runs this holds a value,
        /// because the setter takes a non-nullable BookOrder and cannot put null back.
        /// </summary>
        private BookOrder? currentBookOrder;

        private Sprite cardSprite;

        private CardMstModel cardMstModel;

        public BookOrder InitialBookOrder
        {
            get { return initialBookOrder; }
        }

        /// <summary>
        /// 現在の本の位置（チャンスアップで入れ替わる）
        /// </summary>
        public BookOrder CurrentBookOrder
        {
            // Example: with initialBookOrder Third and nothing assigned, this returns Third; after
            // CurrentBookOrder = Fifth it returns Fifth.
            get { return currentBookOrder ?? initialBookOrder; }
            set { currentBookOrder = value; }
        }

        public Sprite CardImage
        {
            get { return cardSprite; }
        }

        public CardMstModel CardMstModel
        {
            get { return cardMstModel; }
        }

        /// <summary>
        /// レア本ならtrue
        /// </summary>
        public bool IsRare { get; set; }

        /// <summary>
        /// 開封済みならtrue
        /// </summary>
        public bool Opened { get; private set; }

        /// <summary>
        /// Sレア用エフェクト
        /// </summary>
        public GameObject SRarityEffect { get; set; }

        /// <summary>
        /// SSレア以上用エフェクト
        /// </summary>
        public GameObject SSRarityEffect { get; set; }

        /// <summary>
        /// 開いたカードのイメージとカードを表示する
        /// </summary>
        public void SetUI(Dictionary<int, Sprite> cardResultImageDictionnary, CardMstModel cardMstModel)
        {
            this.cardMstModel = cardMstModel;
            // Cleared first because the lookup below is skipped when the card or the dictionary is
            // null, and the previous card's sprite must not stay.
            this.cardSprite = null;
            if (cardMstModel != null && cardResultImageDictionnary != null)
            {
                // TryGetValue writes null to the out field when the key is missing, so an unknown
                // CardMstId leaves the image empty.
                cardResultImageDictionnary.TryGetValue(cardMstModel.CardMstId, out this.cardSprite);
            }
            if (this.cardImage != null)
            {
                this.cardImage.sprite = this.cardSprite;
            }
            if (this.SRarityEffect != null)
            {
                // A null card turns the effect off. Each effect follows its own rarity check, so
                // the two effects are decided independently.
                this.SRarityEffect.SetActive(cardMstModel != null && cardMstModel.IsSRarity());
            }
            if (this.SSRarityEffect != null)
            {
                this.SSRarityEffect.SetActive(cardMstModel != null && cardMstModel.IsOverSSRarity());
            }
            // Set even when cardMstModel is null, so Opened means SetUI has run, not that a card
            // was found.
            this.Opened = true;
        }

        /// <summary>
        /// 本を開ける状態にする
        /// </summary>
        public void SetOpenable()
        {
            this.Opened = false;
            this.cardMstModel = null;
            this.cardSprite = null;
            if (this.SRarityEffect != null)
            {
                this.SRarityEffect.SetActive(false);
            }
            if (this.SSRarityEffect != null)
            {
                this.SSRarityEffect.SetActive(false);
            }
            this.SetBookButton(true);
        }

        /// <summary>
        /// 本のボタンを押せるかどうか
        /// </summary>
        public void SetBookButton(bool enable)
        {
            if (this.bookButton != null)
            {
                this.bookButton.interactable = enable;
            }
        }

        public void SetCanvasCamera(Camera uiCamera)
        {
            if (this.canvas != null)
            {
                this.canvas.worldCamera = uiCamera;
            }
        }

        /// <summary>
        /// 本を開く演出を始める
        /// </summary>
        public void Open()
        {
            // The button is disabled before the trigger is set, so more taps cannot set the
            // trigger again while the book is opening.
            this.SetBookButton(false);
            if (this.bookAnimator != null)
            {
                this.bookAnimator.SetTrigger(openTriggerName);
            }
        }
    }
}
