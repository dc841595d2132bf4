/*
 * Groups one room's reflector connection, server record, members and messages; both lists start
 * empty, while ReflectorRoom and RoomData start null.
 */
using Aries.Reflector;
using System.Collections.Generic;

namespace Aries.Chat
{
	/// <summary>
	/// ルーム情報本体
	/// </summary>
	public class RoomDetail
	{
		public ReflectorRoom ReflectorRoom;
		public ChatRoom RoomData;
		public List<ChatUserInfo> MemberList = new List<ChatUserInfo> ();
		public List<Message> MessageList = new List<Message>();
	}
}
