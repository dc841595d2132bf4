/*
 * Stored value wrapping the list of newly shown GVG chat messages.
 */
using System;
using System.Collections.Generic;
using Aries.Chat;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{
	[Serializable]
	public class ChatGvgMessageValue : StoredValueBase
	{
		/// <summary>新規に表示されたGVGメッセージリスト</summary>
		public List<Message> acquireMessageList;

		/// <summary>
		/// Leaves acquireMessageList null.
		/// </summary>
		public ChatGvgMessageValue() { }

		/// <summary>
		/// Keeps the caller's list reference rather than a copy, so later changes to that list show
		/// here.
		/// </summary>
		public ChatGvgMessageValue(List<Message> acquireMessageList)
		{
			this.acquireMessageList = acquireMessageList;
		}
	}
}
