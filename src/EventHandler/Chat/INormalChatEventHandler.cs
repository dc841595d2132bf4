/*
 * Callbacks for the normal chat screens. Group and direct rooms are opened, left and exited
 * through separate methods, and several of these take the room id. Popup-related calls receive a
 * PopupView.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Alice.Net.Http.Chat;
using Alice.View.Common;
using UnityEngine.UI;
using System;
using Alice.View.Chat;

namespace Alice.EventHandler.Chat
{
    public interface INormalChatEventHandler : IEventSystemHandler
    {
        void OnGetChatRoomList(PopupView chatTop, int directUserId, string directUserName);

        void OnSendMessage(string message, View.Chat.MessageType messageType);

        /// <summary>
        /// Receives the chosen room name, the member user ids and a UI Text for the group name.
        /// </summary>
        void OnSendNameInput(PopupView groupChat, string roomName, List<int> userIdList, Text groupNameText);

        /// <summary>
        /// Receives the room type and an Action for leaving the room.
        /// </summary>
        void OnExitToNextTab(ChatRoomType roomType, Action actExitRoom);

        void OnOpenGroupChat(int roomId);

        void OnOpenDirectChat(int roomId);

        void OnDeleteMember(PopupView groupMember, int userId);

        void OnLeaveGroupChat(int roomId);

        void OnLeaveDirectChat(int roomId);

        void OnExitGroupChat();

        void OnExitLeaveGroupChat();

        void OnExitRemoveGroupChat();

        void OnExitDirectChat();

        void OnExitRemoveDirectChat();

        /// <summary>
        /// roomNameText is optional and defaults to null.
        /// </summary>
        void OnShowChatPopup(string pagePopupName, string roomName, Text roomNameText = null);

        void OnSendGroupChatSetting(PopupView groupChatSetting, List<int> userIdList);

        /// <summary>
        /// Receives the last new message lists as an IEnumerable, plus the chat top PopupView.
        /// </summary>
        void OnHideNormalChatPopup(IEnumerable<NewMessageList> lastNewMessageList, PopupView chatTop);

        void OnPressCharacter(int targetUserId);

        void OnCloseWholePopup(PopupView popupView);

        void OnHideSubPopup(PopupView popupView);

        void SetSelectedTabPageFromGroupChatSetting(int pageNum);
    }
}
