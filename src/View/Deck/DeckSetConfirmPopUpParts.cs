/*
 * Fills a deck confirmation popup from a DeckModel. Show acts only on an InitData payload, and
 * SetUI writes the job, the names, the guild-battle-in-use icon, the power totals and the
 * per-attribute card counts into the header fields. SetUI then starts SetScrollView. That
 * coroutine requests the deck's detail rows, the card list and the user data, and waits until all
 * three callbacks have run. It then lays out the main deck: weapon slots instantiated from a
 * prefab up to the user's slot limit, four fixed protector slots by body part, and art slots
 * filled in order, with empty icons or blank slots for gaps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.User;
using Alice.View.Card;
using Alice.View.Common;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck {
    /// <summary>
    /// Derives from PopupView; its public members are the Show override and the nested InitData
    /// payload type.
    /// </summary>
    public class DeckSetConfirmPopUpParts : PopupView {
         /// <summary>
        /// デッキセット名値テキスト
        /// </summary>
        [SerializeField]
        private Text deckSetNameValueText;
        /// <summary>
        /// キャラクター名値テキスト
        /// </summary>
        [SerializeField]
        private Text characterNameValueText;
        /// <summary>
        /// ギルド対戦デッキ使用中アイコン
        /// </summary>
        [SerializeField]
        private GameObject deckGvgUsedIcon;
        /// <summary>
        /// 職業
        /// </summary>
        [SerializeField]
        private JobParts jobParts;
        /// <summary>
        /// キャラクター総合値テキスト
        /// </summary>
        [SerializeField]
        private Text characterTotalValueText;
        /// <summary>
        /// キャラクター攻撃力値テキスト
        /// </summary>
        [SerializeField]
        private Text characterAttackPowerValueText;
        /// <summary>
        /// キャラクター防御力値テキスト
        /// </summary>
        [SerializeField]
        private Text characterDefencePowerValueText;
        /// <summary>
        /// キャラクター魔法攻撃力値テキスト
        /// </summary>
        [SerializeField]
        private Text characterMagicAttackPowerValueText;
        /// <summary>
        /// キャラクター魔法防御力値テキスト
        /// </summary>
        [SerializeField]
        private Text characterMagicDefencePowerValueText;
        /// <summary>
        /// 属性火値テキスト
        /// </summary>
        [SerializeField]
        private Text attributeFireValueText;
        /// <summary>
        /// 属性水属性值テキスト
        /// </summary>
        [SerializeField]
        private Text attributeWaterValueText;
        /// <summary>
        /// 属性風値テキスト
        /// </summary>
        [SerializeField]
        private Text attributeWindValueText;
        /// <summary>
        /// 武器カードパーツ
        /// </summary>
        [SerializeField]
        private Transform weaponCardParts;
        /// <summary>
        /// カードパーツPrefab
        /// </summary>
        [SerializeField]
        private GameObject cardPartsPrefab;
        /// <summary>
        /// 防具カードパーツ
        /// </summary>
        [SerializeField]
        private GameObject protectorCardParts;
        /// <summary>
        /// アートカードパーツ
        /// </summary>
        [SerializeField]
        private GameObject artCardParts;
        /// <summary>
        /// 空の武器（防具）用の頭アイコン
        /// </summary>
        [SerializeField]
        private Sprite emptyHeadIcon;
        /// <summary>
        /// 空の武器（防具）用の上半身アイコン
        /// </summary>
        [SerializeField]
        private Sprite emptyUpperBodyIcon;
        /// <summary>
        /// 空の武器（防具）用の手アイコン
        /// </summary>
        [SerializeField]
        private Sprite emptyHandIcon;
        /// <summary>
        /// 空の武器（防具）用の下半身アイコン
        /// </summary>
        [SerializeField]
        private Sprite emptyLowerBodyIcon;
        /// <summary>
        /// 空のアート用のアイコン
        /// </summary>
        [SerializeField]
        private Sprite emptyArtIcon;

        /// <summary>
        /// Only an InitData payload is acted on: the UI is filled first and then base.Show receives
        /// the same container, data and action. Any other T, including null, skips both, so the
        /// popup is neither filled nor passed to the base class.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (data is InitData)
            {
                // The as-cast cannot yield null because the is-test above passed; SetUI then reads
                // deckModel, its characterModel and its deckDataRecord directly, so the payload
                // must carry a populated model.
                var initData = data as InitData;
                SetUI(initData.deckModel);
                // Runs after SetUI so the header fields already hold the deck's values; the card
                // slots are filled separately by the coroutine that SetUI starts.
                base.Show(container, data, action);
            }
        }
        
        /// <summary>
        /// Writes each header field from the deck model in turn. Numeric setters ignore negative
        /// values and name setters ignore null or empty strings; they log an error and keep that
        /// field's previous text, so one bad value does not stop the rest. The last step passes
        /// DeckDataId to SetScrollView through AriesCoroutine.Process instead of waiting on it
        /// here.
        /// </summary>
        void SetUI(DeckModel deckModel) {
            // ジョブ 
            jobParts.Initialize(deckModel.characterModel, true);
            
            // デッキセット名
            SetDeckNameValueText(deckModel.DeckName);
            // キャラクター名
            SetCharacterNameValueText(deckModel.characterModel.Name);
            // ギルド対戦デッキ使用中アイコン
            SetDeckGvgUsedIcon(deckModel.IsGvg);
            // キャラクター総合値
            SetCharacterTotalValueText(deckModel.deckDataRecord.totalPower);
            // キャラクター攻撃力値
            SetCharacterAttackPowerValueText(deckModel.deckDataRecord.attackTotalPower);
            // キャラクター防御力値
            SetCharacterDefencePowerValueText(deckModel.deckDataRecord.defenceTotalPower);
            // キャラクター魔法攻撃力値
            SetCharacterMagicAttackPowerValueText(deckModel.deckDataRecord.magicAttackTotalPower);
            // キャラクター魔法防御力値
            SetCharacterMagicDefencePowerValueText(deckModel.deckDataRecord.magicDefenceTotalPower);
            // 属性火値
            SetAttributeFireValueText(deckModel.deckDataRecord.fireCardNum);
            // 属性水値
            SetAttributeWaterValueText(deckModel.deckDataRecord.waterCardNum);
            // 属性風値
            SetAttributeWindValueText(deckModel.deckDataRecord.windCardNum);
            // カード詳細セット
            AriesCoroutine.Process(SetScrollView(deckModel.DeckDataId));

        }
        /// <summary>
        /// ギルド対戦デッキ使用中アイコンを表示・非表示設定
        /// </summary>
        /// <param name="isDeckUsed">使用中にしているかどうか</param>
        void SetDeckGvgUsedIcon(bool isDeckUsed) {
            // Shows the icon for true and hides it for false by toggling the icon's GameObject, so
            // any children follow its visibility.
            deckGvgUsedIcon.SetActive(isDeckUsed);
        }
        /// <summary>
        /// 属性風値値をセット
        /// </summary>
        /// <param name="attributeWindValue">属性風値値文字列</param>
        void SetAttributeWindValueText(int attributeWindValue) {
            // Negative counts are rejected: the error is logged against this component and the
            // text keeps whatever it showed before. Zero passes and shows "0".
            if (0 > attributeWindValue) {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // The "#,0" format adds group separators and always shows at least one digit. For
            // example, 1234 becomes "1,234" under a culture that groups with commas, and 0 becomes
            // "0".
            attributeWindValueText.text = $"{attributeWindValue:#,0}";
        }
        /// <summary>
        /// 属性水値値をセット
        /// </summary>
        /// <param name="attributeWaterValue">属性水値値文字列</param>
        void SetAttributeWaterValueText(int attributeWaterValue) {
            // Same rule as the wind setter: a value below zero logs and returns, and zero or above
            // is shown.
            if (0 > attributeWaterValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            attributeWaterValueText.text = $"{attributeWaterValue:#,0}";
        }
        /// <summary>
        /// 属性火値値をセット
        /// </summary>
        /// <param name="attributeFireValue">属性火値値文字列</param>
        void SetAttributeFireValueText(int attributeFireValue) {
            // The fire card count uses the same negative check and #,0 formatting as water and
            // wind.
            if (0 > attributeFireValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }          
            attributeFireValueText.text = $"{attributeFireValue:#,0}";
        }
        /// <summary>
        /// キャラクター魔法防御力値値をセット
        /// </summary>
        /// <param name="characterMagicDefencePowerValue">キャラクター魔法防御力値値文字列</param>
        void SetCharacterMagicDefencePowerValueText(int characterMagicDefencePowerValue) {
            // Magic defence total is rejected below zero; otherwise it is formatted with grouping,
            // e.g. 987654 shows as "987,654" with comma grouping.
            if (0 > characterMagicDefencePowerValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            
            characterMagicDefencePowerValueText.text = $"{characterMagicDefencePowerValue:#,0}";
        }
        /// <summary>
        /// キャラクター魔法攻撃力値値をセット
        /// </summary>
        /// <param name="characterMagicAttackPowerValue">キャラクター魔法攻撃力値値文字列</param>
        void SetCharacterMagicAttackPowerValueText(int characterMagicAttackPowerValue) {
            // Magic attack total follows the identical below-zero guard and grouped formatting.
            if (0 > characterMagicAttackPowerValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            
            characterMagicAttackPowerValueText.text = $"{characterMagicAttackPowerValue:#,0}";
        }
        /// <summary>
        /// キャラクター防御力値値をセット
        /// </summary>
        /// <param name="characterDefencePowerValue">キャラクター防御力値値文字列</param>
        void SetCharacterDefencePowerValueText(int characterDefencePowerValue) {
            // Defence total follows the identical below-zero guard and grouped formatting.
            if (0 > characterDefencePowerValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            
            characterDefencePowerValueText.text = $"{characterDefencePowerValue:#,0}";
        }
        /// <summary>
        /// キャラクター攻撃力値値をセット
        /// </summary>
        /// <param name="characterAttackPowerValue">キャラクター攻撃力値値文字列</param>
        void SetCharacterAttackPowerValueText(int characterAttackPowerValue) {
            // Attack total follows the identical below-zero guard and grouped formatting.
            if (0 > characterAttackPowerValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            
            characterAttackPowerValueText.text = $"{characterAttackPowerValue:#,0}";
        }
        /// <summary>
        /// キャラクター総合値値をセット
        /// </summary>
        /// <param name="characterTotalValue">キャラクター総合値値文字列</param>
        void SetCharacterTotalValueText(int characterTotalValue) {
            // The total power is checked and formatted like the other totals. It is set on its
            // own, and nothing here compares it with their sum.
            if (0 > characterTotalValue)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            
            characterTotalValueText.text = $"{characterTotalValue:#,0}";
        }
        /// <summary>
        /// キャラクター名値をセット
        /// </summary>
        /// <param name="characterNameValueString">キャラクター名値文字列</param>
        void SetCharacterNameValueText(string characterNameValueString) {
            // Unlike the numeric setters, the name setters reject both null and the empty string,
            // so an empty character name leaves the previous text in place.
            if (string.IsNullOrEmpty(characterNameValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            characterNameValueText.text = characterNameValueString.ToString();
        }
        /// <summary>
        /// デッキセット名値をセット
        /// </summary>
        /// <param name="deckSetNameValueString">デッキセット名値文字列</param>
        void SetDeckNameValueText(string deckSetNameValueString) {
            // Deck set names follow the same null-or-empty rule as character names.
            if (string.IsNullOrEmpty(deckSetNameValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            deckSetNameValueText.text = deckSetNameValueString.ToString();
        }
        
        
        /// <summary>
        /// Loads everything the card slots need, then fills the weapon, protector and art slots
        /// from the deck's main cards. It relies on cardPartsPrefab, weaponCardParts,
        /// protectorCardParts and artCardParts being assigned, because it instantiates under one
        /// container and reads CardView children of the other two.
        /// </summary>
        IEnumerator SetScrollView(int deckDataId)
        {
            // デッキ詳細取得
            var isFinishGetDeckDetail = false;
            // Each request gets a done flag and a result variable that its callback fills. All
            // three requests are started before the single wait below, rather than each being
            // waited on in turn.
            List<DeckDetailModel> deckDetailModelList = null;
            AriesCoroutine.Process(
                AriesSingleton<DeckDetailModelRepository>.Instance.GetDeckDetailModelList(
                    deckDataId,
                    receiveObj =>
                    {
                        // The flag is set unconditionally alongside the result, so the wait ends
                        // when the callback runs, whatever list it delivers.
                        isFinishGetDeckDetail = true;
                        deckDetailModelList = receiveObj;
                    }
                )
            );
            // カード取得
            var isFinishGetCard = false;
            // GetCardModelList takes no deck id; the deck's cards are picked out of its result
            // below by matching CardDataId.
            List<CardModel> cardModelList = null;
            AriesCoroutine.Process(
                AriesSingleton<CardModelRepository>.Instance.GetCardModelList(
                    receiveObj =>
                    {
                        isFinishGetCard = true;
                        cardModelList = receiveObj;
                    }
                )
            );
            //　ユーザー取得
            var isFinishGetUser = false;
            // The user data supplies MaxDeckCardNum, which sets how many weapon slots are built
            // below.
            UserModel userModel = null;
            AriesCoroutine.Process(
                AriesSingleton<UserModelRepository>.Instance.GetUserData(
                    receiveObj =>
                    {
                        isFinishGetUser = true;
                        userModel = receiveObj;
                    }
                )
            );

            // Resumes only after all three callbacks have run; if one never runs, the coroutine
            // stays suspended here and no slots are filled.
            yield return new WaitUntil(() => isFinishGetDeckDetail && isFinishGetCard && isFinishGetUser);
            
            // 取得したデッキ詳細モデルのメインデッキからカードを取得
            var mainDeckCardModelList = deckDetailModelList
                .Where(model => !model.IsSubDeck)
                .Select(
                    model => 
                        cardModelList
                            .FirstOrDefault(card => card.CardDataId == model.CardDataId)
                ).ToList();

            // 武器カードモデルのみのリスト取得
            var mainWeaponCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(mainDeckCardModelList, CardType.Weapon);
            // 防具カードモデルのみのリスト取得
            var mainProtectorCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(mainDeckCardModelList, CardType.Protector);
            // アートカードモデルのみのリスト取得
            var mainArtCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(
                mainDeckCardModelList, CardType.Art);
            
            // 武器カードを設定スロット数分の”武器欄”に詰めていく
            for (var i = 0; i < userModel.MaxDeckCardNum; i++) {
                // A new prefab instance is made for every slot. The code reads CardView, Button
                // and ButtonAnimationTrigger from it, so the prefab must carry all three on its
                // root.
                GameObject cardParts = Instantiate(cardPartsPrefab);
                // Passing false keeps the prefab's local position, rotation and scale under
                // weaponCardParts instead of preserving its world placement.
                cardParts.transform.SetParent(weaponCardParts, false);
                // i + 1 > Count is the same test as i >= Count. With MaxDeckCardNum 5 and three
                // weapon cards, slots 0 to 2 show cards and slots 3 and 4 take this empty branch.
                if (i + 1 > mainWeaponCardModelList.Count) { // カードが保有していなかったら
                    // An empty weapon slot gets no card and no sprite. Protector and art slots get
                    // a placeholder icon instead.
                    cardParts.GetComponent<CardView>().SetCardImage(null, null);
                    // The empty slot is made non-clickable and its press animation is switched
                    // off, so it neither reacts nor animates.
                    cardParts.GetComponent<Button>().interactable = false;
                    cardParts.GetComponent<ButtonAnimationTrigger>().enabled = false;
                }
                else { // カードを持っている場合
                    // The i-th weapon card in main-deck order goes into slot i.
                    cardParts.GetComponent<CardView>().SetCardImage(mainWeaponCardModelList[i].cardMstModel);
                }
            }

            // 防具カードをそれぞれの欄に詰めていく
            
            // まずは、それぞれのカードを抽出するーー
            // 頭
            var headCardModel = mainProtectorCardModelList
                .Where(model => model.CardDetailType == CardDetailType.ProtectorHead)
                .FirstOrDefault();
            // 上半身
            var upperBodyCardModel = mainProtectorCardModelList
                .Where(model => model.CardDetailType == CardDetailType.ProtectorBreast)
                .FirstOrDefault();
            // 手
            var handCardModel = mainProtectorCardModelList
                .Where(model => model.CardDetailType == CardDetailType.ProtectorArm)
                .FirstOrDefault();
            // 下半身
            var lowerBodyCardModel = mainProtectorCardModelList
                .Where(model => model.CardDetailType == CardDetailType.ProtectorFoot)
                .FirstOrDefault();

            // GetComponentsInChildren returns CardViews in hierarchy order, by default only from
            // active objects. The first four found must therefore be head, upper body, hand and
            // lower body, in that order.
            var protectorCardPartsList = protectorCardParts.GetComponentsInChildren<CardView>();
            // Only the first protector of each detail type is shown, and any further card of the
            // same type is dropped. When a type is absent, its slot shows the matching empty
            // body-part icon.
            if (headCardModel != null) {
                protectorCardPartsList[0].SetCardImage(headCardModel.cardMstModel);
            }
            else {
                protectorCardPartsList[0].SetCardImage(null, emptyHeadIcon);
            }
            if (upperBodyCardModel != null) {
                protectorCardPartsList[1].SetCardImage(upperBodyCardModel.cardMstModel);
            }
            else {
                protectorCardPartsList[1].SetCardImage(null, emptyUpperBodyIcon);
            }
            if (handCardModel != null) {
                protectorCardPartsList[2].SetCardImage(handCardModel.cardMstModel);
            }
            else {
                protectorCardPartsList[2].SetCardImage(null, emptyHandIcon);
            }
            if (lowerBodyCardModel != null) {
                protectorCardPartsList[3].SetCardImage(lowerBodyCardModel.cardMstModel);
            }
            else {
                protectorCardPartsList[3].SetCardImage(null, emptyLowerBodyIcon);
            }
            // アートカードをそれぞれの欄に詰めていく
            var artCardPartsList = artCardParts.GetComponentsInChildren<CardView>();
            // The art slot count comes from the art container's CardView children, not from the
            // user data. With three slots and one art card, slot 0 shows it and slots 1 and 2 get
            // emptyArtIcon; art cards beyond the slot count are not shown.
            for (var i = 0; i < artCardPartsList.Length; i++) {
                if (i + 1 > mainArtCardModelList.Count) { // カードを持っていなかったら
                    artCardPartsList[i].SetCardImage(null, emptyArtIcon);
                }
                else { // カードを持っている場合
                    artCardPartsList[i].SetCardImage(mainArtCardModelList[i].cardMstModel);
                }
            }
        }

        /// <summary>
        /// Payload type for Show, which proceeds only when it receives an instance of this class.
        /// </summary>
        public class InitData
        {
            public DeckModel deckModel;
            
            /// <summary>
            /// Stores the model reference as given; SetUI reads it when Show runs.
            /// </summary>
            public InitData(DeckModel deckModel)
            {
                this.deckModel = deckModel;
            }
        }
    }
}
