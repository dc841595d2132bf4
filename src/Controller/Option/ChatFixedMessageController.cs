/*
 * Loads the player's editable fixed chat messages and lets the player replace one of them. Start
 * launches SetData, which waits for the repository callback and then hands the list to the view.
 * OnSetFixedMessage trims the typed text, runs it through the keyword filter and sends it to the
 * server. Whenever the edit is refused or the request fails, the input field goes back to the
 * slot's text from the list loaded at start, since this class does not update that list after a
 * save.
 */
using static Alice.Config.AppDefine;
using Alice.EventHandler.Option;
using Alice.Net.Http.Chat;
using Alice.Util;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Option;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using AG.Protocol;
using Alice.Net.Http.Config;
using Aries.Common;
using Aries.Coroutines;
using QuaviNex;
using Aries.Purchase;
using Alice.Config.Battle;
using QuaviNex.KeywordFilter;
using Alice.Model.Chat;
using Alice.Model.Item;
using Alice.Net.Http.Card;
using RenvaNix.Core.Common;
using System;
using Aries.Http;
using System.Text.RegularExpressions;

namespace Alice.Controller.Option
{

    public class ChatFixedMessageController : Alice.Controller.Common.BaseController, IChatFixedMessageEventHandler
    {


        /// <summary>
        /// Starts as an empty list, so lookups made before the download finishes find no entries;
        /// SetData replaces it with the repository result.
        /// </summary>
        IEnumerable<Alice.Model.Chat.ChatFixedMessageDataModel> fixedMessageDataItr = new List<Alice.Model.Chat.ChatFixedMessageDataModel>();

        [SerializeField]
        ChatFixedMessageView chatFixedMessageView;

        void Start()
        {
            StartCoroutine(SetData());
        }

        /// <summary>
        /// Turns the callback-based repository call into a wait: the callback sets the flag and
        /// WaitUntil checks it each frame, so Init runs only after the list has arrived. No error
        /// callback is passed, so the wait ends only when the success callback runs.
        /// </summary>
        IEnumerator SetData()
        {
            bool hasGotFixedMessageList = false;
            
            StartCoroutine(AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAllFromCacheOrDownload((List<Alice.Model.Chat.ChatFixedMessageDataModel> res) =>
            {
                fixedMessageDataItr = res;
                hasGotFixedMessageList = true;
            }, null));

            yield return new WaitUntil(() => hasGotFixedMessageList);

            chatFixedMessageView.Init(fixedMessageDataItr);


        }

        /// <summary>
        /// Called with the edited field and the id of the message slot. Trimming first makes an
        /// input of only spaces count as empty; for example "   " becomes "" and triggers the
        /// prompt popup.
        /// </summary>
        public void OnSetFixedMessage(InputField inputField, int chatFixedMessageDataId)
        {

            inputField.text = inputField.text.Trim();

            if (string.IsNullOrEmpty(inputField.text))
            {
                var data = new GeneralPopupView.InitData(
                $"請輸入文章。"
                );
                this.OnShowPopup(CommonOKPopupName, data);

                // Puts back the slot's text from the list loaded in SetData, so the field is not
                // left blank.
                inputField.text = fixedMessageDataItr.FirstOrDefault(x => x.chatFixedMessageData.chatFixedMessageDataId == chatFixedMessageDataId).chatFixedMessageData.fixedMessage;
                return;
            }

            // The filter answers through a callback. Only BLACK and ERROR block the save; every
            // other result reaches the server request in the default case.
            Aries.GameLib.KeywordFilter.FilterText(inputField.text,
            (result) =>
            {
                switch (result)
                {

					case QuaviNex.KeywordFilter.Result.BLACK:
					case QuaviNex.KeywordFilter.Result.ERROR:
            
                        inputField.text = fixedMessageDataItr.FirstOrDefault(x => x.chatFixedMessageData.chatFixedMessageDataId == chatFixedMessageDataId).chatFixedMessageData.fixedMessage;

                        var data = new GeneralPopupView.InitData(
                            $"由於含有不適當的文字，無法輸入。"
                        );
                        this.OnShowPopup(CommonOKPopupName, data);
                        break;

                    default:
                        // Sends a one-element array holding only this slot's id and the trimmed
                        // text.
                        ChatApi.SetFixedMessage(new Alice.Data.Chat.FixedMessage[] { new Alice.Data.Chat.FixedMessage(chatFixedMessageDataId, inputField.text) },
                        (res) =>
                        {
                            // Shows the text the server returned for this slot, passed through
                            // Service.Replace, instead of what was typed.
                            var text = Service.Replace(res.chatFixedMessageDataList.FirstOrDefault(x => x.chatFixedMessageDataId == chatFixedMessageDataId).fixedMessage);


                            inputField.text = text;

                        }, (e) =>
                        {
                            // On a request error, the field goes back to the loaded text before
                            // the error popup is shown.
                            inputField.text = fixedMessageDataItr.FirstOrDefault(x => x.chatFixedMessageData.chatFixedMessageDataId == chatFixedMessageDataId).chatFixedMessageData.fixedMessage;
                            OnShowErrorPopup(e);
                        }
                        );
                        break;
                }
            });
        }
    }
}
