/*
 * Shows the popup that asks the player to confirm taking or returning the object gained from a
 * guild box gacha draw. Show reads an InitialData holding the draw response and a GetCardType.
 * SetUI resolves the object's display name from item or card master data, or from the amount for
 * gold and crystals, then writes a question chosen by the type. DoShow then presents the popup.
 * GuildBoxGachaSSCompletePopUpView uses this same enum to word its result.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Model.Common;
using Alice.Net.Http.GuildBoxGacha;
using Alice.Model.Card;
using Alice.Model.Item;

namespace Alice.View.GuildBoxGacha
{
    /**
     * @brief ガチャコンファーム画面クラス
     * @class GuildBoxGachaSSConfirmPopUpView
     * @extends PopupView
     */
    public class GuildBoxGachaSSConfirmPopUpView : PopupView
    {
        /// <summary>
        /// ReturnCard is 1 and GetCard takes the next value, 2. These values are what the type
        /// switch in SetUI compares against.
        /// </summary>
        public enum GetCardType
        {
            ReturnCard = 1,
            GetCard,
        }

        [SerializeField]
        private Text guildBoxGachaResultText;

        private InitialData initData;

        override public void Show<T>(Transform container, T data, Action action = null)
        {
            if (data == null)
            {
                // With null data the popup is neither filled nor shown.
                return;
            }

            this.initData = data as InitialData;

            this.SetUI(this.initData.gachaExecRes, this.initData.type);

            this.DoShow(container, action);
        }

        private void SetUI(GetGuildBoxGachaExecRes gachaExecRes , GetCardType type)
        {
            string gachaGetName = string.Empty;
            
            // The raw int objectType is cast to ObjectType. Item and RareItem read item master
            // data, while Card and RareCard read card master data.
            switch((Alice.Config.ObjectType)gachaExecRes.gainObject.objectType)
            {
                case Alice.Config.ObjectType.Item:
                case Alice.Config.ObjectType.RareItem:
                    ItemMstModel itemMstModel = Alice.Model.Item.ItemMstModelRepository.Instance.GetByItemMstId(gachaExecRes.gainObject.objectId);
                    gachaGetName = itemMstModel.Name;
                    break;

                case Alice.Config.ObjectType.Card:
                case Alice.Config.ObjectType.RareCard:
                    CardMstModel cardMstModel = Alice.Model.Card.CardMstModelRepository.Instance.GetByCardMstId(gachaExecRes.gainObject.objectId);
                    gachaGetName = cardMstModel.Name;
                    break;

                case Alice.Config.ObjectType.Money:
                    gachaGetName = gachaExecRes.gainObject.num + "金幣";
                    break;

                case Alice.Config.ObjectType.CurrentCoin:
                case Alice.Config.ObjectType.FreeCoin:
                    gachaGetName = "魔晶石×" + gachaExecRes.gainObject.num;
                    break;
            }

            // Both messages end with a confirmation question. Any other type value skips the write
            // and keeps the previous text.
            switch(type)
            {
                case GetCardType.GetCard:
                    this.guildBoxGachaResultText.text = "領取"+ gachaGetName + "。\n確定嗎？";
                    break;

                case GetCardType.ReturnCard:
                    this.guildBoxGachaResultText.text = "將" + gachaGetName + "\n退貨。\n確定嗎？";
                    break;
            }
        }

        public class InitialData
        {
            public GetGuildBoxGachaExecRes  gachaExecRes;
            public GetCardType type;

            public InitialData(GetGuildBoxGachaExecRes gachaExecRes , GetCardType type)
            {
                this.gachaExecRes = gachaExecRes;
                this.type = type;
            }
        }
    }
}
