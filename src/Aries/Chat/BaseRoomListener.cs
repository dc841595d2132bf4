/*
 * Room-event callbacks, each with an empty default body, so a subclass overrides only the ones it
 * needs; most receive the ChatRoom the event concerns.
 */
using Lorroren.Chat;
using System.Collections.Generic;
using UnityEngine;

namespace Aries.Chat {
	public abstract class BaseRoomListener : BaseListener 
	{
		public virtual void OnGetRoomList(List<ChatRoom> roomList) {}

		public virtual void OnGetRoomInfo(ChatRoom room) {}

		public virtual void OnCreateRoom(ChatRoom room) {}

		public virtual void OnRemoveRoom(ChatRoom room) {}

		public virtual void OnJoinRoom(ChatRoom room) {}

		public virtual void OnLeaveRoom(ChatRoom room) {}

		public virtual void OnEnterRoom(ChatRoom room) {}

		public virtual void OnExitRoom(ChatRoom room) {}

		/// <summary>
		/// The room ID comes separately because ChatUserInfo carries no room ID of its own.
		/// </summary>
		public virtual void OnGetRoomMemberList(int roomId, List<ChatUserInfo> memberList) {}
	}
}
