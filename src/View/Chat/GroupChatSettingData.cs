/*
 * Carries everything GroupChatSettingPopupView needs in one object. The constructor copies each
 * argument into the matching public field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Alice.Model.Card;
using Alice.Model.RelationShip;

namespace Alice.View.Chat
{
	/// <summary>
	/// Setup data passed to GroupChatSettingPopupView.Show; the popup casts its data argument to
	/// this type.
	/// </summary>
	public class GroupChatSettingData
	{
		/// <summary>
		/// Kept as an IEnumerable, so a lazy sequence passed in is evaluated whenever the popup
		/// enumerates it, not when this object is built.
		/// </summary>
		public IEnumerable<RelationShipModel> groupRelationShipModelItr;
		public List<CardMstModel> cardMstModelList;
		public bool isMaster;
		public string roomName;
		public int memberNum;
		public int maxChatJoinRoomNum;
		public int maxChatRoomJoinUserNum;
		/// <summary>
		/// Same callback shape as in DirectChatMemberPartsView.Init: given a card, it passes the
		/// loaded Sprite to the inner action.
		/// </summary>
		public Action<CardMstModel, Action<Sprite>> setImage;

		public GroupChatSettingData(IEnumerable<RelationShipModel> groupRelationShipModelItr, List<CardMstModel> cardMstModelList, bool isMaster, string roomName, int memberNum, int maxChatJoinRoomNum, int maxChatRoomJoinUserNum, Action<CardMstModel, Action<Sprite>> setImage)
		{
			this.groupRelationShipModelItr = groupRelationShipModelItr;
			this.cardMstModelList = cardMstModelList;
			this.isMaster = isMaster;
			this.roomName = roomName;
			this.memberNum = memberNum;
			this.maxChatJoinRoomNum = maxChatJoinRoomNum;
			this.maxChatRoomJoinUserNum = maxChatRoomJoinUserNum;
			this.setImage = setImage;
		}
	}
}
