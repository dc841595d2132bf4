/*
 * Battle chat callbacks: request the chat list, send a message with its MessageType, and open a
 * list of Message items.
 */
using Aries.Chat;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Chat
{
    public interface IBattleChatEventHandler : IEventSystemHandler
    {
        void OnGetChatList();

        void OnSendMessage(string message, View.Chat.MessageType messageType);

        void OnOpenChatList(List<Message> messageList);
    }
}
