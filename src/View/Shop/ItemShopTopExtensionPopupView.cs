/*
 * Confirmation popup for buying a holding-slot extension with crystals. Show takes an InitialData
 * and fills the title, message, before/after counts and confirmation text, using the type name
 * lookup. It then resets the text and button parts to the ask stage, enables OK only when the
 * crystals cover the cost, and opens through the base DoShow. SetConfirmation later flips both
 * parts to the done stage and hides the scene mask.
 */
using System;
using Alice.Config;
using Alice.Controller.Shop;
using Alice.EventHandler.Shop;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using Alice.View.Common;

namespace Alice.View.Shop
{
    // アイテムショップの拡張確認ポップアップ
    public class ItemShopTopExtensionPopupView : PopupView
    {
        // 各拡張箇所ごとのメッシセージを格納する
        private const string titleMessagePart = "擴張{0}持有欄位";
        private const string extensionMessagePart = "{0}持有欄位";
        /// <summary>
        /// The main message is built from these three parts, with the colored cost and result
        /// numbers placed between them by PrepareMessageText.
        /// </summary>
        private const string mainMessagePart1 = "使用";
        private const string mainMessagePart2 = "個魔晶石擴張{0}";
        private const string mainMessagePart3 = "持有欄位嗎？";
        private const string confirmationMessagePart = "已擴張{0}持有欄位。";

        [SerializeField]
        private ItemShopTopExtensionPopupTextView extensionPopupTextView;
        [SerializeField]
        private ItemShopTopExtensionPopupButtonView extensionPopupButtonView;

        /// <summary>
        /// Set by Show from the data and read through Type, so it holds the kind most recently
        /// shown.
        /// </summary>
        private ItemShopTopController.ItemShopTopButtonType type;
        public ItemShopTopController.ItemShopTopButtonType Type { get { return this.type; } }

        // 購入時の確認ポップからthanksポップへ
        public void SetConfirmation()
        {
            // Besides swapping both parts to the done stage, this hides the Scene mask on
            // EventMaskCanvas; the popup itself stays open.
            this.extensionPopupTextView.SetConfirmation();
            this.extensionPopupButtonView.SetConfirmation();

            // シーンのマスクを外す
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
        }

        /// <summary>
        /// Values passed to Show: cost is subtracted from the current crystals and result is added
        /// to the current holding count to get the after values.
        /// </summary>
        public class InitialData
        {
            public ItemShopTopController.ItemShopTopButtonType type; // 拡張構可能な各拡張の種別を格納
            public int cost; // 選択した拡張にかかる魔鉱石を格納
            public int result; // 選択した拡張により変化する値を格納
            public int presentCrystalCount;    // 現在の魔鉱石を格納
            public int presentExtensionCount;    // 現在の所持数を格納

            public InitialData(ItemShopTopController.ItemShopTopButtonType type, int cost, int result, int presentCrystalCount, int presentExtensionCount)
            {
                this.type = type;
                this.cost = cost;
                this.result = result;
                this.presentCrystalCount = presentCrystalCount;
                this.presentExtensionCount = presentExtensionCount;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Show expects an InitialData; null data returns without opening the popup.
            if (data == null)
            {
                return;
            }

            var initData = data as InitialData;
            this.type = initData.type;

            // メッセージ設定
            this.extensionPopupTextView.TitleText.text = string.Format(titleMessagePart, GetExtensionText(initData.type));
            this.extensionPopupTextView.MessageText.text = PrepareMessageText(initData);

            // 購入後のメッセージ設定
            this.extensionPopupTextView.ExtensionConfirmationText.text = string.Format(confirmationMessagePart, GetExtensionText(initData.type));

            //金額や拡張後の設定
            PrepateCountText(initData);

            // 各パーツ設定
            this.extensionPopupTextView.Init();
            // Init runs after the texts are set and before the crystal check, so the check's
            // button and warning states are applied last and are not overwritten.
            this.extensionPopupButtonView.Init();

            // 魔鉱石が足りるかどうかの判定後、ボタンやテキストへ反映
            bool okFlag = initData.presentCrystalCount - initData.cost >= 0;
            // okFlag is true when crystals minus cost is zero or more. With 500 crystals and cost
            // 500 the result is 0, so OK is enabled and the shortage text hidden; cost 501
            // disables OK and shows that text.
            this.extensionPopupButtonView.SetOkButton(okFlag);
            this.extensionPopupTextView.NoExtensionsText.gameObject.SetActive(!okFlag);

            // The popup is opened only after every part has been filled.
            base.DoShow(container, action);
        }

        // 表示に必要な項目に値を格納
        private void PrepateCountText(InitialData initData)
        {
            // After-values are computed, not clamped: 300 crystals with cost 500 shows -200.
            // Counts use "#,0" grouping, so 12000 shows 12,000.
            this.extensionPopupTextView.CrystalBeforeBuyText.text = initData.presentCrystalCount.ToString("#,0");
            this.extensionPopupTextView.CrystalAfterBuyText.text = (initData.presentCrystalCount - initData.cost).ToString("#,0");
            this.extensionPopupTextView.CrystalAfterBuyText.color = ViewDefine.labelRedColor; // ネガティブな状況なので赤文字にする
            this.extensionPopupTextView.ExtensionText.text = string.Format(extensionMessagePart, GetExtensionText(initData.type));
            this.extensionPopupTextView.ExtensionBeforeBuyText.text = initData.presentExtensionCount.ToString("#,0");
            // e.g. holding 100 with result 10 shows 110 as the after value.
            this.extensionPopupTextView.ExtensionAfterBuyText.text = (initData.presentExtensionCount + initData.result).ToString("#,0");
            this.extensionPopupTextView.ExtensionAfterBuyText.color = ViewDefine.labelRedColor; // ネガティブな状況なので赤文字にする
        }

        // メッセージのテキストを作成
        private string PrepareMessageText(InitialData initData)
        {
            // 魔宝石を使用して持有欄位を拡張しますか？
            string mainMessage = mainMessagePart1;
            // The final order is part1, colored cost, part2 with the type name, colored result,
            // part3; e.g. cost 1000 and result 10 appear as 1,000 and 10 inside the color tags.
            mainMessage += string.Format("<color=#{0}>", "B42F00") + initData.cost.ToString("#,0") + "</color>";
            mainMessage += string.Format(mainMessagePart2, GetExtensionText(initData.type));
            mainMessage += string.Format("<color=#{0}>", "B42F00") + initData.result.ToString("#,0") + "</color>";
            mainMessage += mainMessagePart3;
            return mainMessage;
        }

        // 表示用の種別名を返す
        private string GetExtensionText(ItemShopTopController.ItemShopTopButtonType type)
        {
            // Maps the four extension kinds to display names. Any other value logs and returns an
            // empty string, which leaves the name slots in the templates blank.
            switch (type)
            {
                case ItemShopTopController.ItemShopTopButtonType.WeaponExtension:
                    return "武器";
                case ItemShopTopController.ItemShopTopButtonType.ProtectorExtension:
                    return "防具";
                case ItemShopTopController.ItemShopTopButtonType.ArtExtension:
                    return "夢魘";
                case ItemShopTopController.ItemShopTopButtonType.OtherExtension:
                    return "其他";
                default:
                    Debug.Log("不明の拡張：" + type);
                    return string.Empty;
            }
        }
    }
}
