/*
 * Shows the popup that reports a completed get or return of the object gained from a guild box
 * gacha draw. Show takes an InitialData holding the draw response and a
 * GuildBoxGachaSSConfirmPopUpView.GetCardType. SetUI builds a display name from the gained object
 * and picks the message by that type, then DoShow presents the popup. It shares the enum and the
 * naming steps with the confirm popup; only the final wording differs.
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
     * @brief ガチャ完了画面クラス
     * @class GuildBoxGachaSSCompletePopUpView
     * @extends PopupView
     */
    public class GuildBoxGachaSSCompletePopUpView : PopupView
    {
        [SerializeField]
        private Text guildBoxGachaResultText;

        private InitialData initData;

        override public void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns early, and the popup is not shown.
            if (data == null)
            {
                return;
            }

            this.initData = data as InitialData;

            this.SetUI(this.initData.gachaExecRes, this.initData.type);

            this.DoShow(container, action);
        }

        private void SetUI(GetGuildBoxGachaExecRes gachaExecRes , GuildBoxGachaSSConfirmPopUpView.GetCardType type)
        {
            // This stays empty when the object type matches no case, so the message is then built
            // with no name.
            string gachaGetName = string.Empty;
            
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
                    // Gold and crystals have no master record, so the name is built from the
                    // amount; num 500 gives 500 followed by the gold suffix.
                    gachaGetName = gachaExecRes.gainObject.num + "金幣";
                    break;

                case Alice.Config.ObjectType.CurrentCoin:
                case Alice.Config.ObjectType.FreeCoin:
                    gachaGetName = "魔晶石×" + gachaExecRes.gainObject.num;
                    break;
            }

            // A type value other than the two enum members skips the write and leaves the text
            // unchanged.
            switch(type)
            {
                case GuildBoxGachaSSConfirmPopUpView.GetCardType.GetCard:
                    this.guildBoxGachaResultText.text = "已領取"+ gachaGetName + "。";
                    break;

                case GuildBoxGachaSSConfirmPopUpView.GetCardType.ReturnCard:
                    this.guildBoxGachaResultText.text = "已將" + gachaGetName + "\n退貨。";
                    break;
            }
        }

        /// <summary>
        /// Show reads both fields once, passing them straight to SetUI.
        /// </summary>
        public class InitialData
        {
            public GetGuildBoxGachaExecRes  gachaExecRes;
            public GuildBoxGachaSSConfirmPopUpView.GetCardType type;

            public InitialData(GetGuildBoxGachaExecRes gachaExecRes , GuildBoxGachaSSConfirmPopUpView.GetCardType type)
            {
                this.gachaExecRes = gachaExecRes;
                this.type = type;
            }
        }
    }
}
