/*
 * Stored value wrapping the list of newly shown quest chat messages.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Chat;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Chat;

namespace Alice.Data.Chat
{
	[Serializable]
	public class ChatQuestMessageValue : StoredValueBase
	{
		/// <summary>新規に表示されたクエストメッセージリスト</summary>
		public List<Message> acquireMessageList;


		/// <summary>
		/// Leaves acquireMessageList null.
		/// </summary>
		public ChatQuestMessageValue() { }

		/// <summary>
		/// Keeps the caller's list reference rather than a copy, so later changes to that list show
		/// here.
		/// </summary>
		public ChatQuestMessageValue(List<Message> acquireMessageList)
		{
			this.acquireMessageList = acquireMessageList;
		}
	}
}
