/*
 * Carries the inputs that GroupMemberListPopupView.Show reads after casting its data argument: the
 * members, cards, master flag, room name, join limit and image loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Aries.Chat;

using Alice.Model.Card;

namespace Alice.View.Chat
{
	public class GroupMemberListData
	{
		public IEnumerable<ChatUserInfo> groupChatUserInfoItr;
		public List<CardMstModel> cardMstModelList;
		public bool isMaster;
		public string roomName;
		public int maxChatJoinRoomNum;
		/// <summary>
		/// Called with a member's card, possibly null, and a callback that receives the sprite.
		/// </summary>
		public Action<CardMstModel, Action<Sprite>> setImage;

		public GroupMemberListData(IEnumerable<ChatUserInfo> groupChatUserInfoItr, List<CardMstModel> cardMstModelList, bool isMaster, string roomName, int maxChatJoinRoomNum, Action<CardMstModel, Action<Sprite>> setImage)
		{
			this.groupChatUserInfoItr = groupChatUserInfoItr;
			this.cardMstModelList = cardMstModelList;
			this.isMaster = isMaster;
			this.roomName = roomName;
			this.maxChatJoinRoomNum = maxChatJoinRoomNum;
			this.setImage = setImage;
		}
	}
}
