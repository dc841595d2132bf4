/*
 * Message-event callbacks with empty default bodies, so a subclass overrides only the events it
 * handles and reaches the chat through the inherited GetChat.
 */
using Lorroren.Chat;
using QuaviNex;
using System.Collections.Generic;
using UnityEngine;

namespace Aries.Chat {
	public abstract class BaseMessageListener : BaseListener
	{
		public virtual void OnGetMessageList(int roomId, List<Message> messageList) {}

		public virtual void OnReportMessage(bool result) {}

		public virtual void OnMessageFilterResult(QuaviNex.KeywordFilter.Result result) {}
	}
}
