/*
 * Fills one chat entry posted by another user and lets it open a contract view for that message.
 * Init records the message id and the message, writes the name and posting time, passes text or
 * stamp display to the base class, and starts an asynchronous load of the character sprite.
 * OpenContract later forwards the stored message, so Init has to run first.
 */
using System;
using Alice.Manager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Aries.Chat;
using Alice.AssetBundle.Character;
using Alice.Model.Chat;
using Alice.Model.Character;
using Aries.Common;
using Alice.Controller.Common;
using Alice.EventHandler.Chat;

namespace Alice.View.Chat
{
    /// <summary>
    /// 他のユーザーのチャットパーツの View を制御するクラス
    /// </summary>
    public class OtherChatPartsView : BaseChatPartsView
    {
        /// <summary>
        /// キャラクターの画像
        /// </summary>
        [SerializeField]
        private Image userMemberImage;
        /// <summary>
        /// ユーザー名のテキスト
        /// </summary>
        [SerializeField]
        private Text userNameText;
        /// <summary>
        /// 更新日時の値のテキスト
        /// </summary>
        [SerializeField]
        private Text updateTimeValueText;

        /// <summary>
        /// メッセージのデータ
        /// </summary>
        private Message message;

        /// <summary>
        /// チャットパーツの初期設定.
        /// </summary>
        /// <param name="message">チャットデータ</param>
        /// <param name="stampModel">ユーザーのスタンプ</param>
        /// <param name="characterModel"> ユーザーが表示してるキャラクター</param>
        /// <param name="userName">ユーザーネーム</param>
        public void Init(Message message, ChatStampMstModel stampModel, CharacterModel characterModel, string userName){

            // messageId is a field of the base class and is kept alongside the full message.
            this.messageId = message.messageId;

            // The full message is kept because OpenContract hands it to the contract event
            // handler.
            this.message = message;
            
            this.SetUserName(userName);

            SetLastUpdateTime(message.createdTime);

            // messageType is cast to the MessageType enum and passed, with the stamp model and the
            // raw data, to the base class's SetMessageText.
            SetMessageText((MessageType)message.messageType, stampModel, message.data);

            // Without a character model no load starts, and userMemberImage keeps whatever sprite
            // it already had.
            if (characterModel != null)
            {
                // The loader runs as a coroutine on this component and calls SetImage when the
                // sprite is ready, so the image fills in after Init returns.
                StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterChatSprite(characterModel, SetImage));
            }
        }

        /// <summary>
        /// キャラクターの設定
        /// </summary>
        /// <param name="sprite"></param>
        private void SetImage(Sprite sprite)
        {
            this.userMemberImage.sprite = sprite;
        }

        /// <summary>
        /// オブジェクト打診を開く(ContractのEventhandlerを飛ばす)
        /// </summary>
        public void OpenContract()
        {
            // The event goes to handlers on BaseController.Instance's GameObject with no event
            // data, and the lambda passes along the message saved by Init.
            ExecuteEvents.Execute<IContractEventHandler>(BaseController.Instance.gameObject, null, (controller, edata)
                => {
                    controller.OnOpenContract(this.message);
                });
        }

        /// <summary>
        /// ユーザー名設定
        /// </summary>
        /// <param name="nameValueString">ユーザーネーム</param>
        private void SetUserName(string nameValueString)
        {
            this.userNameText.text = nameValueString;
        }

        /// <summary>
        /// 投稿時刻設定
        /// </summary>
        /// <param name="updateTimeValueString">投稿時間</param>
        private void SetLastUpdateTime(DateTime updateTimeValueString)
        {
            // HH:mm gives 24-hour time with no date, so a message created at 14:05 on any day
            // reads 14:05.
            this.updateTimeValueText.text = updateTimeValueString.ToString("HH:mm");
        }
    }    
}
