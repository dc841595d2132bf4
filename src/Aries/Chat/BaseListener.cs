/*
 * Holds the InGameChat passed to Load so subclasses can reach it through GetChat, which returns
 * null until Load has run.
 */
using Lorroren.Chat;
using UnityEngine;

namespace Aries.Chat {
	public abstract class BaseListener : MonoBehaviour
	{
		private InGameChat chatInstance;

		internal void Load (InGameChat chat)
		{
			chatInstance = chat;
		}

		protected InGameChat GetChat()
		{
			return chatInstance;
		}
	}
}
