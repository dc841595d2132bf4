/*
 * Stored value wrapping the list of newly shown one-to-one chat messages.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Chat;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{
	[Serializable]
	public class ChatNewMessageValue : StoredValueBase
	{
		/// <summary>新規に表示された1対1のメッセージリスト</summary>
		public List<NewMessageList> openedMessageList;

		/// <summary>
		/// Leaves openedMessageList null.
		/// </summary>
		public ChatNewMessageValue() { }

		/// <summary>
		/// Keeps the caller's list reference rather than a copy, so later changes to that list show
		/// here.
		/// </summary>
		public ChatNewMessageValue(List<NewMessageList> openedMessageList)
		{
			this.openedMessageList = openedMessageList;
		}
	}
}
