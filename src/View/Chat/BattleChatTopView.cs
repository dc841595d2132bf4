/*
 * Battle chat window. Init builds one button per fixed message and one per stamp, and each sends
 * its text with its MessageType through the scene controller's IBattleChatEventHandler. Open shows
 * the window and asks the controller for the room's messages, handing over a copy of those already
 * shown. SetMessageList then appends only the messages not yet shown, adding a date line where the
 * day changes and choosing the self or the other layout by user id. The view's messageList is its
 * record of what is on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Common;
using Alice.Data.Chat;
using Alice.EventHandler.Chat;
using Alice.Manager.GvgBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Character;
using Alice.Model.Chat;
using Alice.Model.User;
using Aries.Chat;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// バトル中のチャット画面. Opening it asks the controller for the room's messages; the fixed
    /// message and stamp buttons send through the controller's IBattleChatEventHandler.
    /// </summary>
    public class BattleChatTopView : MonoBehaviour
    {
        [SerializeField]
        private GameObject chatWindow;

        [SerializeField]
        private ChatListView chatListView;

        /// <summary>
        /// 定型文ボタン (its Text shows the message)
        /// </summary>
        [SerializeField]
        private Button fixedMessageButtonPrefab;

        [SerializeField]
        private Transform fixedMessageRoot;

        /// <summary>
        /// スタンプボタン (its Image shows the stamp)
        /// </summary>
        [SerializeField]
        private Button stampButtonPrefab;

        [SerializeField]
        private Transform stampRoot;

        /// <summary>
        /// 開く・閉じるボタン (made non-interactable while the battle forbids the chat)
        /// </summary>
        [SerializeField]
        private Button[] buttons = new Button[0];

        private InGameChat chat;
        private UserModel userModel;
        private List<ChatStampMstModel> stampModelList = new List<ChatStampMstModel>();
        private IEnumerable<CharacterModel> characterModelItr = new List<CharacterModel>();
        private List<Message> messageList = new List<Message>();
        private GvgBattleUiManager gvgBattleUiManager;
        private GvgBattlePlayManager gvgBattlePlayManager;
        private QuestBattlePlayManager questBattlePlayManager;

        public bool IsOpen
        {
            // If chatWindow is unset, IsOpen returns false instead of throwing.
            get { return chatWindow != null && chatWindow.activeSelf; }
        }

        public void Init(InGameChat chat, UserModel userModel, List<ChatFixedMessageDataModel> fixedMessageModelList,
            List<ChatStampMstModel> stampModelList, IEnumerable<CharacterModel> characterModelItr, Action callback)
        {
            this.chat = chat;
            this.userModel = userModel;
            // Null lists become empty ones, so the later loops and chatListView.Init always get a
            // list.
            this.stampModelList = stampModelList ?? new List<ChatStampMstModel>();
            this.characterModelItr = characterModelItr ?? new List<CharacterModel>();

            if (chatListView != null)
            {
                chatListView.Init(this.stampModelList);
            }

            if (fixedMessageModelList != null && fixedMessageButtonPrefab != null)
            {
                foreach (ChatFixedMessageDataModel fixedMessageModel in fixedMessageModelList)
                {
                    // Each button's listener captures its own fixedMessage local, so a press sends
                    // that button's text.
                    string fixedMessage = fixedMessageModel.chatFixedMessageData.fixedMessage;
                    Button button = Instantiate(fixedMessageButtonPrefab, fixedMessageRoot, false);
                    Text text = button.GetComponentInChildren<Text>();
                    // A prefab without a child Text still gives a working button, only without a
                    // label.
                    if (text != null)
                    {
                        text.text = fixedMessage;
                    }
                    button.onClick.AddListener(() => Send(fixedMessage, MessageType.Fixed));
                }
            }

            if (stampButtonPrefab != null)
            {
                foreach (ChatStampMstModel stampModel in this.stampModelList)
                {
                    // A stamp is sent as its record's replaceMessage text, tagged
                    // MessageType.Stamp.
                    string replaceMessage = stampModel.chatStampMstRecord.replaceMessage;
                    Button button = Instantiate(stampButtonPrefab, stampRoot, false);
                    button.onClick.AddListener(() => Send(replaceMessage, MessageType.Stamp));
                }
            }

            // The callback runs synchronously, after every button exists.
            if (callback != null)
            {
                callback();
            }
        }

        public void SetGvgBattleUiManager(GvgBattleUiManager gvgBattleUiManager)
        {
            this.gvgBattleUiManager = gvgBattleUiManager;
        }

        public void SetGvgBattlePlayManager(GvgBattlePlayManager gvgBattlePlayManager)
        {
            this.gvgBattlePlayManager = gvgBattlePlayManager;
        }

        public void SetQuestBattlePlayManager(QuestBattlePlayManager questBattlePlayManager)
        {
            this.questBattlePlayManager = questBattlePlayManager;
        }

        public void SetButtonInteractable(bool interactable)
        {
            // Every button in the inspector array is switched; an empty array has no effect.
            foreach (Button button in buttons)
            {
                button.interactable = interactable;
            }
        }

        /// <summary>
        /// Adds the messages of messageList (oldest first) not shown yet, with a date line where the
        /// day changes. acquireMessageList is the list the controller had before; chatType is the
        /// caller's battle kind (1 GvG, 2 quest).
        /// </summary>
        public void SetMessageList(IEnumerable<Message> messageList, List<Message> acquireMessageList, int chatType)
        {
            // Ids already shown go into a set, so messages repeated in a refetched list are
            // skipped. Example: with shown ids {1, 2} and incoming 1, 2, 3, only 3 is added.
            var shownIds = new HashSet<int>(this.messageList.Select(message => message.messageId));
            // last starts at the newest message already shown, so the day check carries on across
            // calls. On the first call it is null, and the first message always gets a date line.
            Message last = this.messageList.LastOrDefault();
            foreach (Message message in messageList)
            {
                if (shownIds.Contains(message.messageId))
                {
                    continue;
                }
                // Example: a message at 23:50 followed by one at 00:10 the next day differ in
                // Date, so a date line goes before the second.
                if (last == null || last.createdTime.Date != message.createdTime.Date)
                {
                    chatListView.SetDateLine(message.createdTime.Date);
                }
                // Without a userModel, every message goes to the other-player layout.
                if (userModel != null && message.userId == userModel.UserId)
                {
                    chatListView.SetSelfMessage(message);
                }
                else
                {
                    // For other players the parameter holds JSON for ChatCharacterData; an empty
                    // parameter gives a default object. If no character model has the resulting
                    // id, FirstOrDefault passes null as the character.
                    ChatCharacterData characterData = string.IsNullOrEmpty(message.parameter) ? new ChatCharacterData() : JsonMapper.ToObject<ChatCharacterData>(message.parameter);
                    chatListView.SetOtherMessage(message,
                        characterModelItr.FirstOrDefault(character => character.CharacterMstId == characterData.characterMstId),
                        message.userName);
                }
                // Appending here keeps messageList, and with it the next call's shown ids and
                // starting day, current.
                this.messageList.Add(message);
                last = message;
            }
        }

        /// <summary>
        /// チャットを開く: the controller keeps the messages shown so far, then sends the room's list.
        /// </summary>
        public void Open()
        {
            // The window is shown before the request goes out, so it is already open while the
            // controller fetches.
            chatWindow.SetActive(true);
            // Only the controller's GameObject is targeted; if no component there implements the
            // interface, nothing is called.
            ExecuteEvents.Execute<IBattleChatEventHandler>(BaseController.Instance.gameObject, null, (handler, data) =>
            {
                // The handler gets a new list, so adding to it or clearing it leaves this view's
                // record untouched.
                handler.OnOpenChatList(new List<Message>(messageList));
                // Both calls run in one dispatch, so the same handler receives the shown messages
                // before the fetch request.
                handler.OnGetChatList();
            });
        }

        public void Close()
        {
            // Closing only hides the window. messageList is kept, so a later Open hands it over
            // again and fetched lists skip what is already shown.
            chatWindow.SetActive(false);
        }

        private void Send(string message, MessageType messageType)
        {
            // The view does not add the sent message itself; it appears only when a later
            // SetMessageList includes it.
            ExecuteEvents.Execute<IBattleChatEventHandler>(BaseController.Instance.gameObject, null, (handler, data) =>
            {
                handler.OnSendMessage(message, messageType);
            });
        }
    }
}
