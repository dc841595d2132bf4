/*
 * Stored chat settings: how often, in seconds, new messages are fetched, and the caps on rooms
 * joined, rooms created and users per room.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{
	[Serializable]
	public class ChatConfigValue : StoredValueBase
	{
		/// <summary>新しいメッセージを取得するAPIをコールする間隔（秒）</summary>
		public int getNewMessageApiIntervalSec;

		/// <summary>入室できるルームの最大数</summary>
		public int maxChatJoinRoomNum;

		/// <summary>作成できるルームの最大数</summary>
		public int maxChatCreateRoomNum;

		/// <summary>ルームに入室できるユーザーの最大数</summary>
		public int maxChatRoomJoinUserNum;
	}
}
