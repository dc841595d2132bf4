/*
 * Relays received chat message lists to a chat controller, which can be set in the inspector or
 * through Init.
 */
using UnityEngine;
using System.Collections.Generic;
using Aries.Chat;

namespace Alice.Controller.Chat
{
	public class NormalChatMessageListener : BaseMessageListener
	{
		[SerializeField] private ChatControllerExtension chatController;

		public void Init(ChatControllerExtension chatController)
		{
			// Replaces any controller assigned in the inspector.
			this.chatController = chatController;
		}

		public override void OnGetMessageList(int roomId, List<Message> messageList)
		{
			UnityEngine.Debug.Log("OnGetMessageList ");
			chatController.OnGetMessageList(roomId, messageList);
		}
	}
}
