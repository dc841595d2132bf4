/*
 * Displays one card as a clickable UI tile and adapts it to many screens. Each Initialize variant
 * stores the CardModel, asks SetCardImage to load the sprite, and switches overlay objects on or
 * off: NEW, equipped, protected, grayout, limit-break stars and the status panel. SetCardImage
 * loads the sprite in a coroutine and keeps its handle, stopping any earlier load so the newest
 * request wins; its callback applies the sprite only while cardImage and cardModel are still set.
 * SetCardStatusValueText fills every stat text and shows one of them, after which SwitchCardStatus
 * only changes which stat is visible. The stored cardModel is shared by the image callback and by
 * ExecuteClick and ExecutePress, which pass its ids to the event handlers. A second mode uses Init
 * and ChangeView to show one entry of cardInformationParts at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Aries.Coroutines;
using Alice.AssetBundle.Card;

namespace Alice.View.Card
{
    // カードView本体
    public class CardView : Common.BaseButton<EventHandler.Card.ICardViewClickEventHandler, EventHandler.Card.ICardViewPressEventHandler>, Common.IObjectCommonView
    {
        /// <summary>
        /// Screen kinds a card tile can appear in. The shown methods take no Type argument; each
        /// screen calls its own Initialize method instead.
        /// </summary>
        public enum Type
        {
            CardList,           // カード一覧表示
            CardSelect,         // カード選択
            DeckSetConfirm,     // デッキ設定確認
            DeckDetail,         // デッキ詳細
            DeckCardSelect,     // デッキ設定画面のカード選択
            CardMergeMaterialSelect,    // カード進化素材選択
            CardMergeBaseSelect,        // カード進化ベース選択
            LimitBreakMaterialSelect,   // 限界突破素材選択
            LimitBreakBaseSelect,       // 限界突破ベース選択
            EvolutionBaseSelect,        // 進化ベース選択
            CardSale,           // カード売却画面の選択
        }
        
        /// <summary>
        /// Image that receives the loaded sprite in SetCardImage's callback. Its GameObject is
        /// hidden when there is no master model or no deck card. The top-material initializers
        /// replace its material for a dissolve effect.
        /// </summary>
        [SerializeField]
        private Image cardImage;                // カードのイメージ

        // 左下の共通アイコン
        [SerializeField]
        private GameObject cardLimitBreakSimpleIcon;    // 限界突破の簡易アイコン
        /// <summary>
        /// Always receives the limit-break count at the end of SetCardLimitBreakSimpleIcon, even
        /// when the star icon is hidden, except when the count is negative.
        /// </summary>
        [SerializeField]
        private Text cardLimitBreakValueText;           // 限界突破回数の数値
        /// <summary>
        /// Optional. SetCardLimitBreakSimpleIcon logs a warning instead of failing when it is
        /// unassigned, and InitializeDeckDetail null-checks it.
        /// </summary>
        [SerializeField]
        private GameObject cardLimitBreakMaxIcon;       // 限界突破回数MAX
        [SerializeField]
        private GameObject cardSetIcon;                 // 「セット中！」アイコン
        /// <summary>
        /// Optional. SetNewIcon returns without doing anything when this is unassigned, and every
        /// shown caller passes false.
        /// </summary>
        [SerializeField]
        private GameObject newIcon;                     // 「NEW!」アイコン
        /// <summary>
        /// Optional. SetProtectedIcon skips it when unassigned.
        /// </summary>
        [SerializeField]
        private GameObject cardProtectedIconImage;      // プロテクトアイコン

        // 以下、装備ステータス表示切替ボタンの対応
        [Header(">>> 装備ステータス表示切替")]
        [SerializeField]
        private GameObject cardStatusBackground;            // 背景
        /// <summary>
        /// Stored as a GameObject, so its Text component is fetched with GetComponent each time a
        /// value is written. The object must carry a Text, or the write throws.
        /// </summary>
        [SerializeField]
        private GameObject attackPowerValueText;            // 攻撃力の数値
        [SerializeField]
        private GameObject attackPowerIcon;                 // 攻撃力のアイコン
        [SerializeField]
        private GameObject defencePowerValueText;           // 防御力の数値
        [SerializeField]
        private GameObject defencePowerIcon;                // 防御力のアイコン
        [SerializeField]
        private GameObject magicAttackPowerValueText;       // 魔法攻撃力の数値
        [SerializeField]
        private GameObject magicAttackPowerIcon;            // 魔法攻撃力のアイコン
        [SerializeField]
        private GameObject magicDefencePowerValueText;      // 魔法防御力の数値
        [SerializeField]
        private GameObject magicDefencePowerIcon;           // 魔法防御力のアイコン
        [SerializeField]
        private GameObject costValueText;                   // コストの数値
        [SerializeField]
        private GameObject costIcon;                        // コストのアイコン
        /// <summary>
        /// Optional, unlike the other stat texts. SetCardStatusValueText, SwitchCardStatus and
        /// InitializeDeckDetail all check it for null before using it.
        /// </summary>
        [SerializeField]
        private GameObject levelValueText;                  // レベルの数値;    // レベル / 最大レベルで表記
        /// <summary>
        /// SetCardCost activates this text's parent object, so the text is expected to sit inside a
        /// container that starts hidden.
        /// </summary>
        [SerializeField]
        private Text cardCostText;                      // カードのコスト

        [SerializeField]
        private GameObject questSkillLevelIcon;             // Questのスキルレベルアイコン
        [SerializeField]
        private GameObject questSkillLevelText;             // Questのスキルのレベル値
        [SerializeField]
        private GameObject questSupportSkillLevelIcon;      // Questのスキルレベルアイコン
        [SerializeField]
        private GameObject questSupportSkillLevelText;      // Questのスキルのレベル値
        [SerializeField]
        private GameObject gvgSkillLevelIcon;               // GVGのスキルレベルアイコン
        [SerializeField]
        private GameObject gvgSkillLevelText;               // GVGのスキルのレベル値
        [SerializeField]
        private GameObject gvgSupportSkillLevelIcon;        // GVGのスキルレベルアイコン
        [SerializeField]
        private GameObject gvgSupportSkillLevelText;        // GVGのスキルのレベル値
        [Header("<<< 装備ステータス表示切替")]

        [SerializeField]
        private GameObject cardSelectFrame;                 // カード選択の選択数の額縁
        [SerializeField]
        private Text cardSelectCountValueText;              // カード選択の選択数の数字
        /// <summary>
        /// Optional dim overlay. The merge, limit-break, evolution and sale screens turn it on for
        /// cards that cannot be picked.
        /// </summary>
        [SerializeField]
        private GameObject cardGrayoutImage;                // カードグレーアウト
        /// <summary>
        /// Shown only for base cards in InitializeDeckCardSelect; the other initializers that touch
        /// it turn it off.
        /// </summary>
        [SerializeField]
        private GameObject cardRemoveBackground;            // ベースカード用の背景
        // 空アイコン
        [Header("空アイコン")]
        [SerializeField]
        private GameObject emptyIconImage;                  // 空アイコン
        // デッキ用アイコン
        [Header("デッキ用：未解放アイコン")]
        [SerializeField]
        private GameObject disableIconImage;
        /// <summary>
        /// Plus icon for an empty slot. It is shown before the null check in the top-material
        /// initializers, so it appears even when no card is given.
        /// </summary>
        [Header("デッキ用：追加アイコン")]
        [SerializeField]
        private GameObject addIconImage;


        /// <summary>
        /// Turned on only by InitializeMergeTopMaterial and never turned off in this class.
        /// </summary>
        [SerializeField]
        private GameObject mergeEffect;         // 合成時のエフェクト
        /// <summary>
        /// Turned on only by InitializeLimitBreakTopMaterial.
        /// </summary>
        [SerializeField]
        private GameObject limitBreakEffect;    // 限界突破時のエフェクト

        /// <summary>
        /// Template only. InitializeMergeTopMaterial assigns a new Material copied from it, so
        /// changes to that instance do not reach this asset or other views sharing it.
        /// </summary>
        [SerializeField]
        private Material mergeDissolveMaterial;         // 合成時のディゾルブ素材
        [SerializeField]
        private Material limitBreakDissolveMaterial;    // 限界突破時のディゾルブ素材

        /// <summary>
        /// Handle of the sprite load that is running. SetCardImage stops it before starting
        /// another, so an earlier, slower load cannot overwrite the sprite of a later request.
        /// </summary>
        private Coroutine setCardImageCoroutine;    // カード画像読み込みのコルーチン.多重起動防止用

        /// <summary>
        /// Returns whatever sprite the Image holds right now, which may still be the previous
        /// card's while a load is pending.
        /// </summary>
        public UnityEngine.Sprite GetImageSprite()
        {
            return cardImage.sprite;
        }
        /// <summary>
        /// Sets the sprite directly, without going through the loader. A load already running in
        /// setCardImageCoroutine is not stopped by this and can still replace the sprite when it
        /// finishes.
        /// </summary>
        public void SetImageSprite(UnityEngine.Sprite sprite)
        {
            // Re-enabling the Image below also makes it draw if it was disabled before.
            cardImage.sprite = sprite;
            cardImage.enabled = true;
        }
        /// <summary>
        /// Looked up on every call. StartMaterialAnimation enables the Animator it returns, so the
        /// Image object must carry one.
        /// </summary>
        public Animator GetImageAnimator()
        {
            return cardImage.GetComponent<Animator>();
        }

        /// <summary>
        /// Wraps the same field every initializer writes. Callers that set it directly change what
        /// ExecuteClick and ExecutePress report.
        /// </summary>
        public Model.Card.CardModel CardModel
        {
            get { return cardModel; }
            set { cardModel = value; }
        }

        /// <summary>
        /// Indexed by the View value cast to int in ChangeView and Init. For example,
        /// View.SkillQuest is index 9, so the array needs an entry for every View value passed in.
        /// </summary>
        [SerializeField]
        private GameObject[] cardInformationParts;
        /// <summary>
        /// Left null by InitializeDeckDetail for an empty slot, which makes ExecuteClick send the
        /// sibling index instead of card ids.
        /// </summary>
        private Model.Card.CardModel cardModel;

        /// <summary>
        /// Filled with Level and MaxLevel. For example, level 35 with max 60 gives "Lv.35/60".
        /// </summary>
        private string levelDisplayStr = "Lv.{0}/{1}";                          // レベル表記 ("Lv.100/100"のように最大レベルも表記する) 

        /// <summary>
        /// 素材の場合はレベル表記が変わるので、その場合はこちらの文字列をLvの右側に出す
        /// </summary>
        private string materialLevelDisplayStr = "Lv.1/1";                          // レベル表記 ("Lv.100/100"のように最大レベルも表記する) 

        /// <summary>
        /// Starts at the first View value, LevelCost (index 0), until Init or ChangeView sets it.
        /// ChangeView hides the part at this index before showing the new one.
        /// </summary>
        private View nowView;

        // カードのアンカー
        private readonly Vector2 cardAnchor = new Vector2(0.5f, 0.5f);
        // カードサイズ
        private Vector2 cardSize = new Vector2(126, 126);

        private Coroutine loadImageCoroutine;          // コルチン実行用メンバー

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Awake()
        {
            // Runs once when the object awakes and centres the card in its parent.
            RectTransform rect = GetComponent<RectTransform>();

            // カード画像のアンカー、位置などをいじっているので、
            // マジックナンバー注意
            rect.anchorMin = cardAnchor;
            // Because anchorMin equals anchorMax, the rect does not stretch with its parent, and
            // sizeDelta below becomes the card's actual width and height.
            rect.anchorMax = cardAnchor;
            // A zero offset from the centred anchor puts the card in the middle of its parent.
            // InitializeDeckStatusConfirmPopUp later moves it.
            rect.anchoredPosition = Vector2.zero;
            // Uses cardSize, so a size set through SetSize before Awake runs is kept rather than
            // reset to 126.
            rect.sizeDelta = cardSize;
        }

        /// <summary>
        /// Square size in UI units. For example, SetSize(200) makes the card 200 by 200, because
        /// the anchors set in Awake coincide.
        /// </summary>
        public void SetSize(int size)
        {
            // カード画像のサイズ
            cardSize = new Vector2(size, size);

            // カード画像のアンカー、位置などをいじっているので、
            // マジックナンバー注意
            var rect = GetComponent<RectTransform>();
            // Applied right away. The value is also stored in cardSize, so Awake applies the same
            // size if it runs after this call.
            rect.sizeDelta = cardSize;
        }


        /// <summary>
        /// Entry point for the shared object-view interface. The argument is cast with "as", so
        /// anything other than a CardModel leaves cardModel null and the next line throws a
        /// NullReferenceException.
        /// </summary>
        public void InitializeObjectView<T>(T mstModel)
        {
            cardModel = mstModel as Model.Card.CardModel;

            // Only the image is set here; overlays and texts keep their earlier state.
            SetCardImage(cardModel.cardMstModel);
        }

        /// <summary>
        /// 描画全般
        /// カードの種類ごとに表示を変えられるのは、カード描画時に使う分、少し楽できる。
        /// </summary>
        /// <param name="isShowCardStatus">装備ステータスを表示するか</param>
        public void Initialize(Model.Card.CardModel cardModel, bool isShowCardStatus = false)
        {
            // A null model returns before anything changes, so the previous card's image and
            // overlays stay on screen.
            if (cardModel == null)
            {
                return;
            }

            // 裏側では、CardModelで処理する。

            this.cardModel = cardModel;

            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // カードのコスト
            if(cardModel.CardType==Model.Card.CardType.Weapon){
                // Cost is written only for weapon cards. For other types the cost label keeps
                // whatever it last showed, because SetCardCost never hides it.
                SetCardCost(cardModel.DeckCost);
            }
            // 装備ステータス非表示オン / オフ
            cardStatusBackground.SetActive(isShowCardStatus);
        }

        /// <summary>
        /// Same as Initialize plus the limit-break stars, read from the data record, so
        /// cardModel.cardDataModel must not be null here.
        /// </summary>
        public void InitializeEvolutionPopupView(Model.Card.CardModel cardModel, bool isShowCardStatus = false)
        {
            // A null model leaves the view unchanged.
            if (cardModel == null)
            {
                return;
            }
            this.cardModel = cardModel;
            // The load runs asynchronously; the sprite appears only when the loader's callback
            // fires.
            SetCardImage(cardModel.cardMstModel);
            // カードのコスト
            if (cardModel.CardType == Model.Card.CardType.Weapon)
            {
                // Same weapon-only cost rule as in Initialize.
                SetCardCost(cardModel.DeckCost);
            }
            // 限界突破の簡易アイコン
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // 装備ステータス非表示オン / オフ
            cardStatusBackground.SetActive(isShowCardStatus);
        }

        /// <summary>
        /// Simple兼デッキ画面レベル上げカード選択：カードの選択
        /// </summary>
        public void InitializeDeckCardSelect(Model.Card.CardModel cardModel)
        {
            // A null model returns early, keeping the previous display.
            if (cardModel == null)
            {
                return;
            }

            // Stored before the image request, because SetCardImage's callback skips the sprite
            // when cardModel is null.
            this.cardModel = cardModel;

            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // NEW!
            SetNewIcon(false);

            // Base cards get the removal background and skip the equipped icon and grayout, so
            // those two keep their previous state when the tile is reused for a base card.
            if (cardModel.IsBaseCard)
            {
                // ベースカード進化対象かどうか
                SetCardRemoveBackground(true);
            }
            else
            {
                // ベースカード進化の対象ではない
                SetCardRemoveBackground(false);

                // 装備セットアイコン
                SetCardSetIcon(cardModel.IsCurrentDeck);

                // グレーアウト
                SetCardGrayout(cardModel.IsCurrentDeck);
            }
            // 限界突破の簡易アイコン
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // 装備ステータス背景
            SetCardStatusBackground(true);
            // カードのステータス
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);
            // 装備ステータス非表示オン / オフ
            cardStatusBackground.SetActive(true);
        }

        /// <summary>
        /// Simple兼デッキ画面レベル上げカード選択：装備ステータスポップアップ
        /// </summary>
        public void InitializeDeckStatusConfirmPopUp(Model.Card.CardModel cardModel)
        {
            // A null model leaves the popup unchanged.
            if (cardModel == null)
            {
                return;
            }

            // Set before loading the image so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // カードの位置
            var rectTransform = GetComponent<RectTransform>();
            // Overrides the centred position set in Awake, moving the card 220 units left and 10
            // up inside the popup.
            rectTransform.anchoredPosition = new Vector2(-220, 10);

            // NEW!
            SetNewIcon(false);

            // 限界突破の簡易アイコン
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // 装備ステータス背景
            SetCardStatusBackground(true);
            // カードのステータス
            SetCardStatusValueText(true, 4, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // 未セットは隠す
            if (cardModel.DeckCost == 0)
            {
                // DeckCost 0 marks a card that is not equipped. This hides the status panel that
                // SetCardStatusValueText just turned on with status type 4 (cost).
                cardStatusBackground.SetActive(false);
            }
        }

        /// <summary>
        /// isDisable marks a locked slot. It is applied first, so even a null card shows the lock,
        /// and ExecuteClick then ignores clicks on it.
        /// </summary>
        public void InitializeDeckSetConfirm(Model.Card.CardModel cardModel, bool isDisable = false)
        {
            // Must be assigned; it is dereferenced without a null check.
            disableIconImage.SetActive(isDisable);

            // With a null card, only the lock overlay above is updated.
            if (cardModel == null)
            {
                return;
            }

            // Set before the image request so the load callback does not discard the sprite.
            this.cardModel = cardModel;

            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // NEW!
            SetNewIcon(false);

            // 装備セットアイコン
            SetCardSetIcon(false);

            // 限界突破の簡易アイコン
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // 装備ステータス背景
            SetCardStatusBackground(true);
            // カードのステータス
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // ベースカード進化対象外
            SetCardRemoveBackground(false);

            // グレーアウトオフ
            SetCardGrayout(false);
        }

        /// <summary>
        /// カードのデッキ詳細更新
        /// </summary>
        public void InitializeDeckDetail(Model.Card.CardModel cardModel, bool isDisable = false)
        {
            // Applied before the null check, so an empty, locked slot still shows the lock.
            disableIconImage.SetActive(isDisable);

            // Assigned even when null, unlike most initializers. An empty slot then has no model,
            // and ExecuteClick reports its sibling index instead.
            this.cardModel = cardModel;

            if (cardModel == null)
            {
                // 装備セット、データがないときのデフォルト表示
                addIconImage.SetActive(true);

                // Hiding the image object keeps the previous card's sprite from showing in an
                // empty slot.
                cardImage.gameObject.SetActive(false);

                // 限界突破の簡易アイコン
                cardLimitBreakSimpleIcon.SetActive(false);

                // The MAX icon is optional, so it is checked before hiding.
                if (cardLimitBreakMaxIcon != null)
                {
                    // 限界突破の簡易アイコン
                    cardLimitBreakMaxIcon.SetActive(false);
                }
                // 装備ステータス背景
                SetCardStatusBackground(false);
                // The empty-slot layout is complete, so nothing below applies to it.
                return;
            }

            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // NEW!
            SetNewIcon(false);

            // 装備セットアイコン
            SetCardSetIcon(false);

            // 限界突破の簡易アイコン
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // 装備ステータス背景
            SetCardStatusBackground(true);

            // カードのレベル
            if (levelValueText != null)
            {
                // Material cards show the fixed "Lv.1/1"; other cards use the format string, for
                // example "Lv.12/40". Only the text is written; whether it is visible is decided
                // elsewhere.
                levelValueText.GetComponent<Text>().text = cardModel.cardMstModel.IsMaterial() ? materialLevelDisplayStr : string.Format(levelDisplayStr, cardModel.Level, cardModel.MaxLevel);
            }
            
            // ベースカード進化対象外
            SetCardRemoveBackground(false);

            // グレーアウトオフ
            SetCardGrayout(false);
        }


        /// <summary>
        /// Unlike the deck screens, this reads LimitBreakCount from the model rather than from the
        /// data record, and it does not change the grayout.
        /// </summary>
        public void InitializeMergeBase(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile as it was.
            if (cardModel == null)
            {
                return;
            }
            this.cardModel = cardModel;

            // Image load starts asynchronously; overlays below are set immediately.
            SetCardImage(cardModel.cardMstModel);

            SetNewIcon(false);
            // A count of 0 hides the stars and 4 shows the MAX icon; see
            // SetCardLimitBreakSimpleIcon.
            SetCardLimitBreakSimpleIcon(true, cardModel.LimitBreakCount);
            SetCardStatusBackground(true);
            // Status type 0 shows attack; the other stats are still filled so SwitchCardStatus can
            // reveal them later.
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // 装備セット中
            SetCardSetIcon(cardModel.IsDeck);

            // プロテクト
            SetProtectedIcon(cardModel.IsProtect);
        }

        /// <summary>
        /// Material picker tile: cards that are equipped or protected are dimmed so they stand out
        /// as unavailable.
        /// </summary>
        public void InitializeMergeMaterial(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile as it was.
            if (cardModel == null)
            {
                return;
            }
            // Stored so ExecuteClick can report this card's ids.
            this.cardModel = cardModel;

            // Image is requested asynchronously.
            SetCardImage(cardModel.cardMstModel);

            SetNewIcon(false);
            // Uses the model's LimitBreakCount, as in InitializeMergeBase.
            SetCardLimitBreakSimpleIcon(true, cardModel.LimitBreakCount);
            SetCardStatusBackground(true);
            // Fills all stat texts and shows attack.
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // 装備セット中
            SetCardSetIcon(cardModel.IsDeck);

            // プロテクト
            SetProtectedIcon(cardModel.IsProtect);

            // グレーアウトオン
            SetCardGrayout(cardModel.IsDeck || cardModel.IsProtect);
        }

        /// <summary>
        /// Passing count 0 hides both the star and MAX icons and sets the count text to "0" before
        /// the image Animator starts.
        /// </summary>
        public void StartMaterialAnimation()
        {
            // The isCardLimitBreak flag is overridden by the zero count check inside the method.
            SetCardLimitBreakSimpleIcon(false, 0);
            // アニメーター開始
            GetImageAnimator().enabled = true;
        }

        /// <summary>
        /// Top slot of the merge screen. It shows the plus icon, then, for a real card, plays the
        /// merge effect and switches the image to a dissolve material.
        /// </summary>
        public void InitializeMergeTopMaterial(Model.Card.CardModel cardModel)
        {
            // + を表示
            addIconImage.SetActive(true);

            // With no card, only the plus icon is shown.
            if (cardModel == null)
            {
                return;
            }
            // Set before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Image is requested asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden on this slot.
            SetNewIcon(false);
            // Stars come from the data record here, so cardDataModel must be present.
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // The status panel is hidden on this slot.
            SetCardStatusBackground(false);
            
            // エフェクトを表示するよ
            mergeEffect.SetActive(true);
            // A fresh Material copied from the template per call, so this tile's dissolve
            // parameters are its own.
            cardImage.GetComponent<Image>().material = new Material(mergeDissolveMaterial);
            // Requires a UGUIDissolveShaderController on the image object; it is only enabled
            // here, never disabled.
            cardImage.GetComponent<UGUIDissolveShaderController>().enabled = true;

        }

        /// <summary>
        /// Delegates entirely, so limit-break materials follow the same grayout rule: equipped or
        /// protected cards are dimmed.
        /// </summary>
        public void InitializeLimitBreakMaterial(Model.Card.CardModel cardModel)
        {
            // マテリアル選択と同じ処理で良さそう
            InitializeMergeMaterial(cardModel);
        }

        /// <summary>
        /// Limit-break base picker: like InitializeMergeBase, but it dims cards whose cached
        /// CanLimitBreakCache flag is false.
        /// </summary>
        public void InitializeLimitBreakBase(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile as it was.
            if (cardModel == null)
            {
                return;
            }
            // Stored before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Image load starts asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden on this screen.
            SetNewIcon(false);
            // Uses the model's LimitBreakCount.
            SetCardLimitBreakSimpleIcon(true, cardModel.LimitBreakCount);
            // Shows the status panel before the stat texts are filled.
            SetCardStatusBackground(true);
            // Status type 0 shows attack.
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // 装備セット中
            SetCardSetIcon(cardModel.IsDeck);

            // プロテクト
            SetProtectedIcon(cardModel.IsProtect);

            // グレーアウトオン
            SetCardGrayout(!cardModel.CanLimitBreakCache);
        }

        /// <summary>
        /// Evolution base picker: cards whose cached CanEvolutionCache flag is false are dimmed.
        /// </summary>
        public void InitializeEvolutionBase(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile as it was.
            if (cardModel == null)
            {
                return;
            }

            // Stored so clicks report this card.
            this.cardModel = cardModel;

            // Image load starts asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden here.
            SetNewIcon(false);
            // Uses the model's LimitBreakCount.
            SetCardLimitBreakSimpleIcon(true, cardModel.LimitBreakCount);
            // Shows the status panel.
            SetCardStatusBackground(true);
            // Status type 0 shows attack.
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // 装備セット中
            SetCardSetIcon(cardModel.IsDeck);

            // プロテクト
            SetProtectedIcon(cardModel.IsProtect);

            // グレーアウトオン
            SetCardGrayout(!cardModel.CanEvolutionCache);
        }

        /// <summary>
        /// Limit-break counterpart of InitializeMergeTopMaterial, using limitBreakEffect and
        /// limitBreakDissolveMaterial.
        /// </summary>
        public void InitializeLimitBreakTopMaterial(Model.Card.CardModel cardModel)
        {
            // + を表示
            addIconImage.SetActive(true);

            // With no card, only the plus icon is shown.
            if (cardModel == null)
            {
                return;
            }
            // Set before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Image is requested asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden on this slot.
            SetNewIcon(false);
            // Stars come from the data record, so cardDataModel must be present.
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // The status panel is hidden on this slot.
            SetCardStatusBackground(false);

            // エフェクトを表示するよ
            limitBreakEffect.SetActive(true);
            // Per-call copy of the template material, as in the merge slot.
            cardImage.GetComponent<Image>().material = new Material(limitBreakDissolveMaterial);
            // The same UGUIDissolveShaderController requirement applies as in the merge slot.
            cardImage.GetComponent<UGUIDissolveShaderController>().enabled = true;
        }

        /// <summary>
        /// カード詳細ポップアップ初期化
        /// </summary>
        public void InitializeCardDetailPopup(Model.Card.CardModel cardModel, bool isShowCardStatus = false)
        {
            // A null model leaves the popup unchanged.
            if (cardModel == null)
            {
                return;
            }

            // Stored before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Starts an image load. The later call stops this coroutine and starts another for the
            // same master model.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden in the detail popup.
            SetNewIcon(false);
            // Stars come from the data record.
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            
            // カード画像
            SetCardImage(cardModel.cardMstModel);

            // カードのコスト
            if (cardModel.CardType == Model.Card.CardType.Weapon)
            {
                // The cost label is written only for weapons.
                SetCardCost(cardModel.DeckCost);
            }
            // 装備ステータス背景
            cardStatusBackground.SetActive(cardModel.CardType == Model.Card.CardType.Weapon);
        }

        /// <summary>
        /// Stores the model only; image, overlays and texts are left for other code to set.
        /// </summary>
        public void InitializeCollection(Model.Card.CardModel cardModel)
        {
            // A null model leaves the stored model unchanged.
            if (cardModel == null)
            {
                return;
            }

            // After this, clicks and presses report this card's ids.
            this.cardModel = cardModel;
        }

        // グレーアウトするかどうかをセットするメソッド
        private void SetCardGrayout(bool isCardLock)
        {
            // Optional overlay; screens without one silently skip dimming.
            if (cardGrayoutImage == null)
            {
                return;
            }

            // The parameter is a lock flag: true dims the card.
            cardGrayoutImage.SetActive(isCardLock);
        }

        /// <summary>
        /// カードの選択数を表示
        /// Listの参照先
        /// </summary>
        /// <param name="cardSelectCountValueNum">選択数</param>
        public void ShowSelectedNumber(int cardSelectCountValueNum)
        {
            // Without a selection frame, neither the frame nor the count text is touched.
            if (cardSelectFrame == null)
            {
                // Returning here also means ExecutePress is never blocked by a selection on this
                // tile.
                return;
            }

            // カードの選択数の額縁ON
            cardSelectFrame.SetActive(true);

            // カードの選択数の数値
            cardSelectCountValueText.text = cardSelectCountValueNum.ToString();
        }

        /// <summary>
        /// 非選択中（カードの選択数を非表示にする）
        /// Listの参照先
        /// </summary>
        public void HideSelectedNumber()
        {
            // Optional frame; nothing to hide when it is unassigned.
            if (cardSelectFrame == null)
            {
                // The count text is cleared only when a frame is present.
                return;
            }

            // カードの選択数の額縁OFF
            cardSelectFrame.SetActive(false);

            // カードの選択数の文字列をクリア
            cardSelectCountValueText.text = string.Empty;
        }

        // ベースカード進化対象かどうかの背景をオンオフするメソッド
        private void SetCardRemoveBackground(bool isCardRemove)
        {
            // Optional background; skipped when unassigned.
            if (cardRemoveBackground == null)
            {
                return;
            }

            // Only InitializeDeckCardSelect ever passes true.
            cardRemoveBackground.SetActive(isCardRemove);
        }

        // 装備ステータスの背景オンオフ
        private void SetCardStatusBackground(bool isCardStatus)
        {
            // Optional here, although several callers also use cardStatusBackground directly
            // without checking it.
            if (cardStatusBackground == null)
            {
                return;
            }

            // Callers often override this right after by calling SetActive again on the same
            // object.
            cardStatusBackground.SetActive(isCardStatus);
        }

        // 装備ステータスの数値テキストをセットするメソッド
        private void SetCardStatusValueText(bool isCardStatus, int cardStatusType, int attackPowerValueNum, int defencePowerValueNum, int magicAttackPowerValueNum, int magicDefencePowerValueNum, int costValueNum, int levelValueNum, int maxLevelValueNum, bool isMaterial,
                                            int questSkillLevel, int questSupportSkillLevel, int frontSkillLevel, int autoSkillLevel)
        {
            // Validation happens before anything changes. Any negative stat or cost, or a level of
            // 0 or less, logs an error and leaves all texts and the panel as they were. A stat of
            // 0 is accepted, but level 0 is not.
            if (attackPowerValueNum < 0 || defencePowerValueNum < 0 || magicAttackPowerValueNum < 0 || magicDefencePowerValueNum < 0 || costValueNum < 0 || levelValueNum <= 0)
            {
                // The log entry is tied to this component, so the card tile can be found from the
                // console.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // cardStatusType picks which one stat is visible: 0 attack, 1 defence, 2 magic
            // attack, 3 magic defence, 4 cost, 5 level, 6-9 skill levels. Every text is filled in,
            // so SwitchCardStatus can later show another stat without setting text.
            cardStatusBackground.SetActive(isCardStatus);

            // 攻撃力の数値とアイコン
            attackPowerIcon.SetActive(cardStatusType == 0);
            // The value text follows the same visibility as its icon; the number is written even
            // when hidden.
            attackPowerValueText.SetActive(cardStatusType == 0);
            attackPowerValueText.GetComponent<Text>().text = attackPowerValueNum.ToString();

            // 防御力の数値とアイコン
            defencePowerIcon.SetActive(cardStatusType == 1);
            // Defence is visible only for status type 1.
            defencePowerValueText.SetActive(cardStatusType == 1);
            defencePowerValueText.GetComponent<Text>().text = defencePowerValueNum.ToString();

            // 魔法攻撃力の数値とアイコン
            magicAttackPowerIcon.SetActive(cardStatusType == 2);
            // Magic attack is visible only for status type 2.
            magicAttackPowerValueText.SetActive(cardStatusType == 2);
            magicAttackPowerValueText.GetComponent<Text>().text = magicAttackPowerValueNum.ToString();

            // 魔法防御力の数値とアイコン
            magicDefencePowerIcon.SetActive(cardStatusType == 3);
            // Magic defence is visible only for status type 3.
            magicDefencePowerValueText.SetActive(cardStatusType == 3);
            magicDefencePowerValueText.GetComponent<Text>().text = magicDefencePowerValueNum.ToString();

            // コストの数値とアイコン
            costIcon.SetActive(cardStatusType == 4);
            // Cost is shown for status type 4, which only InitializeDeckStatusConfirmPopUp passes.
            costValueText.SetActive(cardStatusType == 4);
            costValueText.GetComponent<Text>().text = costValueNum.ToString();

            // レベルの数値
            if (levelValueText != null)
            {
                // Visible only for status type 5; the text is written either way.
                levelValueText.SetActive(cardStatusType == 5);
                // Material cards always read "Lv.1/1"; other cards show, for example, "Lv.8/50".
                levelValueText.GetComponent<Text>().text = isMaterial ? materialLevelDisplayStr : string.Format(levelDisplayStr, levelValueNum, maxLevelValueNum);
            }

            // Questのスキルレベルの数値
            questSkillLevelIcon.SetActive(cardStatusType == 6);
            questSkillLevelText.SetActive(cardStatusType == 6);
            // Skill levels have no maximum shown. For example, 3 becomes "Lv.3".
            questSkillLevelText.GetComponent<Text>().text = "Lv." + questSkillLevel;

            // Questのサポートスキルレベルの数値
            questSupportSkillLevelIcon.SetActive(cardStatusType == 7);
            questSupportSkillLevelText.SetActive(cardStatusType == 7);
            // The quest support value is passed ProtectorSkillLevel by every caller in this class.
            questSupportSkillLevelText.GetComponent<Text>().text = "Lv." + questSupportSkillLevel;

            // GVGのスキルレベルの数値
            gvgSkillLevelIcon.SetActive(cardStatusType == 8);
            gvgSkillLevelText.SetActive(cardStatusType == 8);
            // The GVG text is fed FrontSkillLevel.
            gvgSkillLevelText.GetComponent<Text>().text = "Lv." + frontSkillLevel;

            // GVGのサポートスキルレベルの数値
            gvgSupportSkillLevelIcon.SetActive(cardStatusType == 9);
            gvgSupportSkillLevelText.SetActive(cardStatusType == 9);
            // The GVG support text is fed AutoSkillLevel.
            gvgSupportSkillLevelText.GetComponent<Text>().text = "Lv." + autoSkillLevel;
        }

        /// <summary>
        /// 大見出しタブボタンで「装備ステータス」を表示 / 非表示を切り替えるメソッド
        /// </summary>
        public void SwitchCardStatus(Model.Card.CardNumberViewType cardNumberViewType)
        {
            // ステータスの背景
            cardStatusBackground.SetActive(true);

            // レベルの数値
            if (levelValueText != null)
            {
                // Level has no icon, so only its text is toggled, and only when the optional
                // object exists.
                levelValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.Level);
            }

            // 攻撃力
            attackPowerIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.PhysicalAttack);
            // Only visibility changes here. The numbers are those written by the last
            // SetCardStatusValueText call that passed validation, and the background is forced on
            // regardless of what the initializer chose.
            attackPowerValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.PhysicalAttack);
            // 防御力
            defencePowerIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.PhysicalDefence);
            // The defence pair is shown only for PhysicalDefence.
            defencePowerValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.PhysicalDefence);
            // 魔法攻撃力
            magicAttackPowerIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.MagicalAttack);
            // The magic attack pair is shown only for MagicalAttack.
            magicAttackPowerValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.MagicalAttack);
            // 魔法防御力
            magicDefencePowerIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.MagicalDefence);
            // The magic defence pair is shown only for MagicalDefence.
            magicDefencePowerValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.MagicalDefence);
            // コスト
            costIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.Cost);
            // The cost pair is shown only for Cost.
            costValueText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.Cost);

            // Questのスキルレベル
            questSkillLevelIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.QuestSkillLevel);
            // The quest skill pair is shown only for QuestSkillLevel.
            questSkillLevelText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.QuestSkillLevel);

            // Questのサポートスキルレベル
            questSupportSkillLevelIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.QuestSupportSkillLevel);
            // The quest support pair is shown only for QuestSupportSkillLevel.
            questSupportSkillLevelText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.QuestSupportSkillLevel);

            // GVGのスキルレベル
            gvgSkillLevelIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.GvgSkillLevel);
            // The GVG skill pair is shown only for GvgSkillLevel.
            gvgSkillLevelText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.GvgSkillLevel);

            // GVGのサポートスキルレベル
            gvgSupportSkillLevelIcon.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.GvgSupportSkillLevel);
            // The GVG support pair is shown only for GvgSupportSkillLevel.
            gvgSupportSkillLevelText.SetActive(cardNumberViewType == Model.Card.CardNumberViewType.GvgSupportSkillLevel);

        }

        // (新)限界突破の簡易アイコンをセットするメソッド
        private void SetCardLimitBreakSimpleIcon(bool isCardLimitBreak, int cardLimitBreakValueNum)
        {
            // （旧）限界突破★常時表示タイプ / （新）限界突破回数★が表示されるタイプ
            cardLimitBreakSimpleIcon.SetActive(isCardLimitBreak);

            // A negative count logs an error and stops, leaving the MAX icon and count text from
            // the previous card. The star visibility set on the line above still applies.
            if (cardLimitBreakValueNum < 0)
            {
                // This logs the same message as the stat validation, tied to this component.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The count decides the star icon regardless of the flag passed in. For example, count
            // 0 hides the star even when isCardLimitBreak is true.
            if (cardLimitBreakValueNum == 0)
            {
                // 限界突破の簡易アイコン
                cardLimitBreakSimpleIcon.SetActive(false);
            }
            else
            {
                // 限界突破の簡易アイコン
                cardLimitBreakSimpleIcon.SetActive(true);
            }

            // MAXアイコン
            if (cardLimitBreakMaxIcon == null)
            {
                // Without a MAX icon the star stays as set above. For example, count 4 then shows
                // the star with the text "4".
                Debug.LogWarning("MAXアイコンがアタッチされてない", this);
            }
            else
            {
                // 4 is the count treated as maximum. For example, count 4 hides the star and shows
                // MAX, while count 2 shows the star, hides MAX, and sets the text to "2".
                if (cardLimitBreakValueNum == 4)
                {
                    // 限界突破の簡易アイコン
                    cardLimitBreakSimpleIcon.SetActive(false);

                    // MAXアイコン表示
                    cardLimitBreakMaxIcon.SetActive(true);
                }
                else
                {
                    // MAXアイコン非表示
                    cardLimitBreakMaxIcon.SetActive(false);
                }
            }


            // Written for every non-negative count, including 0 and 4 when the star itself is
            // hidden.
            cardLimitBreakValueText.text = cardLimitBreakValueNum.ToString();
        }

        /// <summary>
        /// Optional icon; all shown callers pass false.
        /// </summary>
        private void SetNewIcon(bool isNew)
        {
            // Skipped when the icon is unassigned.
            if (newIcon == null)
            {
                return;
            }

            newIcon.SetActive(isNew);
        }

        /// <summary>
        /// Optional icon showing that the card is equipped.
        /// </summary>
        private void SetCardSetIcon(bool isSet)
        {
            // Skipped when the icon is unassigned.
            if (cardSetIcon == null)
            {
                return;
            }

            cardSetIcon.SetActive(isSet);
        }

        /// <summary>
        /// Optional icon showing that the card is protected.
        /// </summary>
        private void SetProtectedIcon(bool isProtected)
        {
            // Skipped when the icon is unassigned.
            if(cardProtectedIconImage == null)
            {
                return;
            }
            cardProtectedIconImage.SetActive(isProtected);
        }

        /// <summary>
        /// Passing true turns the disable overlay on, and ExecuteClick and ExecutePress then return
        /// early.
        /// </summary>
        public void ActivateButton(bool isActive)
        {
            // Without the overlay there is nothing to toggle.
            if(disableIconImage == null)
            {
                return;
            }
            disableIconImage.SetActive(isActive);
        }

        /// <summary>
        /// カード画像設定
        /// </summary>
        /// <param name="cardMstModel">カードマスタモデル</param>
        /// <param name="emptyIconSprite">未装備用画像設定</param>
        public void SetCardImage(Model.Card.CardMstModel cardMstModel = null, Sprite emptyIconSprite = null)
        {
            // マスタのモデルがnullの場合、空アイコンを表示して終了
            if(cardMstModel == null)
            {
                // Without master data the card image is hidden and the empty icon is shown
                // instead. The empty icon's sprite changes only when one is passed; otherwise the
                // previous sprite stays.
                cardImage.gameObject.SetActive(false);
                // The empty icon is optional; if it is missing, the tile simply shows nothing.
                if(emptyIconImage != null)
                {
                    // Without a sprite argument, the empty icon keeps the sprite it already has.
                    if(emptyIconSprite != null)
                    {
                        emptyIconImage.GetComponent<UnityEngine.UI.Image>().sprite = emptyIconSprite;
                    }
                    // The empty icon appears immediately, with no load involved.
                    emptyIconImage.SetActive(true);
                }
                // No load is started for a null master model.
                return;
            }

            // When the view holds no model yet, for example when SetCardImage is called directly,
            // one is built from the master model with no data. This is needed because the load
            // callback discards the sprite when cardModel is null.
            if(cardModel == null)
            {
                // The built model has no data part, so ExecuteClick would report a data id of 0
                // for it.
                cardModel = Model.Card.CardModelFactory.Instance.CreateByDataAndMst(null, cardMstModel);
            }

            // 読み込み中のコルーチンが存在していた場合強制的に終了し、新しいものと差し替える
            if(setCardImageCoroutine != null)
            {
                // StopCoroutine is called on this component, so the handle must belong to a
                // coroutine running here.
                StopCoroutine(setCardImageCoroutine);
            }

            // The handle returned by AriesCoroutine.Process is kept so the next call can cancel
            // this load.
            setCardImageCoroutine = AriesCoroutine.Process(
                                        CardAssetLoader.Instance.LoadCardSSprite(cardMstModel,
                                        (UnityEngine.Sprite res) =>
                                        {
                                            // カードの画像は「Sprite」で保管
                                            if (cardImage == null)
                                            {
                                                // Under Unity's overloaded equality this is also
                                                // true after the Image is destroyed, so a load that
                                                // finishes after teardown does nothing.
                                                return;
                                            }
                                            // A model cleared after the request started makes the
                                            // finished load a no-op.
                                            if (cardModel == null)
                                            {
                                                return;
                                            }

                                            // The sprite is assigned before activation, so the
                                            // image never appears with the old sprite.
                                            cardImage.sprite = res;

                                            // カード画像をアクティブにする
                                            cardImage.gameObject.SetActive(true);

                                            // 空アイコンが表示されているときに呼ばれた場合は非表示にしておく
                                            if (emptyIconImage != null)
                                            {
                                                // Loading a real card replaces the empty
                                                // placeholder.
                                                emptyIconImage.SetActive(false);
                                            }

                                            // これでSpriteが変わったと判定されて描画更新がかかる
                                            cardImage.enabled = true;
                                        }), null);
        }

        // カード画像を読み込み
        private IEnumerator LoadCardImage(Model.Card.CardMstModel cardMstModel)
        {
            // yield return StartCoroutine makes the caller's coroutine wait until the loader
            // finishes on this component. The callback requires emptyIconImage to be assigned.
            yield return StartCoroutine(
                            CardAssetLoader.Instance.LoadCardSSprite(cardMstModel,
                            res => {
                                // カードの画像は「Sprite」で保管
                                Debug.Log(cardImage);
                                // Assigns the loaded sprite to the card image.
                                cardImage.sprite = res;

                                // The image object is activated once the sprite is set.
                                cardImage.gameObject.SetActive(true);
                                // The empty placeholder is hidden once a real sprite is in place.
                                emptyIconImage.SetActive(false);

                                // これでSpriteが変わったと判定されて描画更新がかかる
                                cardImage.enabled = true;
                            }));
        }

        /// <summary>
        /// Swaps the visible information part. For example, going from LevelCost to Name hides
        /// index 0 and shows index 1, and calling it with the current view just keeps that part
        /// shown.
        /// </summary>
        public void ChangeView(View view)
        {
            // Skipping the hide for the same view avoids turning off the part that is about to be
            // shown.
            if (view != nowView)
            {
                // Hides only the part recorded in nowView; parts shown some other way stay
                // visible.
                cardInformationParts[(int)nowView].SetActive(false);
            }
            // Shows the new part by its int index.
            cardInformationParts[(int)view].SetActive(true);
            // Recorded so the next ChangeView knows which part to hide.
            nowView = view;
        }

        /// <summary>
        /// Shows the cost when the label exists and does nothing otherwise.
        /// </summary>
        public void SetCardCost(int cost)
        {
            // Screens without a cost label skip this quietly.
            if (cardCostText == null)
            {
                return;
            }
            // Activates the label's container so the text becomes visible.
            cardCostText.transform.parent.gameObject.SetActive(true);
            // For example, a cost of 12 shows as "Cost:12".
            cardCostText.text = string.Format("Cost:{0}", cost);
        }

        /// <summary>
        /// The order matters: each value's int (LevelCost 0 to SkillQuest 9) is the index into
        /// cardInformationParts.
        /// </summary>
        public enum View
        {
            LevelCost,
            Name,
            RoleType,
            Current,
            MaxAttack,
            MaxDefense,
            SkillFront,
            SkillBack,
            SkillAuto,
            SkillQuest,
        }

        /// <summary>
        /// Shows the chosen part without hiding the others. It is meant for a fresh tile, and
        /// records the view so a later ChangeView hides it.
        /// </summary>
        public void Init(Model.Card.CardModel cardModel, View nowView = View.LevelCost)
        {
            // The model is stored without updating the image or overlays.
            this.cardModel = cardModel;
            // Recorded so a later ChangeView hides this part.
            this.nowView = nowView;
            // The part is shown, but the others are not hidden.
            cardInformationParts[(int)nowView].SetActive(true);
        }

        /// <summary>
        /// Forwards a click to the handler unless the tile is locked.
        /// </summary>
        public override void ExecuteClick(EventHandler.Card.ICardViewClickEventHandler controller)
        {
            // 未開放などは反応しない
            if (disableIconImage.activeSelf)
            {
                // A locked tile ignores clicks entirely.
                return;
            }

            // With a model, the master id is sent with the data id, or 0 when the model has no
            // data part. Without one, the tile's position among its siblings is sent with 0, so
            // empty slots are identified by order.
            if (cardModel != null)
            {
                // デッキカードには「カードID」「カードデータID」がセットされるので「MstId」「カードデータId」を送る
                controller.OnClickCard(cardModel.CardMstId, cardModel.cardDataModel == null ? 0 : cardModel.CardDataId, gameObject);
            }
            else
            {
                // 装備切替のSimpleViewは「ボタンのインデックス」と「その子のカードビュー」が対応
                controller.OnClickCard(transform.GetSiblingIndex(), 0, gameObject);
            }
        }

        /// <summary>
        /// Long press opens details, but only for tiles that hold a model and are neither locked
        /// nor selected.
        /// </summary>
        public override void ExecutePress(EventHandler.Card.ICardViewPressEventHandler controller)
        {
            // 未開放か選択済み(グレーアウトや背景のセットで判定した場合ステータス表示用のものでも引っかかる)などの場合は詳細表示出さない
            if (((disableIconImage != null && disableIconImage.activeSelf) ||
                (cardSelectFrame != null && cardSelectFrame.activeSelf)))
            {
                // A press on a locked or selected tile does nothing.
                return;
            }

            // An empty slot sends nothing on press, unlike ExecuteClick.
            if (cardModel != null)
            {
                // デッキカードには「カードID」「カードデータID」がセットされるので「MstId」「カードデータId」を送る
                controller.OnPressCard(cardModel.CardMstId, cardModel.cardDataModel == null ? 0 : cardModel.CardDataId, gameObject);
            }
            
        }

        /// <summary>
        /// 持っているカード、装備中のカード、プロテクトされたカードは選択不可
        /// </summary>
        /// <param name="cardModel"></param>
        public void InitializeCardSale(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile unchanged.
            if (cardModel == null)
            {
                return;
            }

            // Stored before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Image is requested asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden on the sale screen.
            SetNewIcon(false);
            // Stars come from the data record, so cardDataModel must be present.
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // The status panel is turned on here and again below.
            SetCardStatusBackground(true);
            
            // 装備セットアイコン
            SetCardSetIcon(cardModel.IsDeck);

            // プロテクトアイコン
            SetProtectedIcon(cardModel.IsProtect);

            // グレーアウト
            SetCardGrayout(cardModel.IsDeck || cardModel.IsProtect);

            // 装備ステータス背景
            SetCardStatusBackground(true);

            // ステータス
            SetCardStatusValueText(false, 0, cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence, cardModel.DeckCost,
                                    cardModel.Level, cardModel.MaxLevel, cardModel.cardMstModel.IsMaterial(),
                                    cardModel.QuestSkillLevel, cardModel.ProtectorSkillLevel, cardModel.FrontSkillLevel, cardModel.AutoSkillLevel);

            // SetCardStatusValueText was passed false and hid the panel, so it is turned back on
            // here. If that call failed validation, the panel is still on from the setter above.
            cardStatusBackground.SetActive(true);
        }

        /// <summary>
        /// カード売却にかかるカードかどうかだけわかる
        /// </summary>
        /// <param name="cardModel"></param>
        public void InitializeCardSaleConfirmation(Model.Card.CardModel cardModel)
        {
            // A null model leaves the tile unchanged.
            if (cardModel == null)
            {
                return;
            }

            // Stored before the image request so the load callback accepts the sprite.
            this.cardModel = cardModel;

            // Image is requested asynchronously.
            SetCardImage(cardModel.cardMstModel);

            // The NEW icon is always hidden here.
            SetNewIcon(false);
            // Stars come from the data record, so cardDataModel must be present.
            SetCardLimitBreakSimpleIcon(true, cardModel.cardDataModel.cardDataRecord.limitBreakCount);
            // Turns the status panel on.
            SetCardStatusBackground(true);
            
            // Overrides the previous line, so the confirmation tile shows no status panel.
            cardStatusBackground.SetActive(false);
        }

        /// <summary>
        /// Returns the base hash, so hashing stays per instance rather than depending on the card
        /// shown.
        /// </summary>
        public override int GetHashCode()
        {
            // オブジェクト自身のハッシュを返す
            return base.GetHashCode();
        }
    }
}
