/*
 * Builds one DirectChatMemberPartsView row per direct chat room under this object, then refreshes
 * each row's new message badge and latest message by matching its RoomId. SetDirectChatMemberList
 * rebuilds the rows from scratch. The two update methods only touch rows that already exist, so
 * they have an effect only after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Model.Card;
using Alice.Net.Http.Chat;
using Aries.Chat;

namespace Alice.View.Chat
{
	/// <summary>
	/// Holds one row per direct chat room and updates each row's badge and latest message by room
	/// id.
	/// </summary>
	public class DirectChatMemberListView : MonoBehaviour
	{
		[SerializeField] private GameObject directChatMemberPartsPrefab;

		private List<DirectChatMemberPartsView> directChatMemberList = new List<DirectChatMemberPartsView>();

		/// <summary>
		/// One row per room, keyed by room id.
		/// </summary>
		public void SetDirectChatMemberList(Dictionary<int, ChatUserInfo> directMemberDic, List<CardMstModel> cardMstModelList, Action<CardMstModel, Action<Sprite>> setImage)
		{
			// Old rows are destroyed first, so a second call replaces the list instead of
			// appending to it.
			ClearDirectChatMemberList();
			foreach (var member in directMemberDic)
			{
				GameObject clone = Instantiate(directChatMemberPartsPrefab);
				clone.transform.SetParent(transform, false);
				var parts = clone.GetComponent<DirectChatMemberPartsView>();
				parts.Init(member.Key, member.Value, cardMstModelList, setImage);
				directChatMemberList.Add(parts);
			}
		}

		public int GetCount()
		{
			return directChatMemberList.Count;
		}

		public void ClearDirectChatMemberList()
		{
			directChatMemberList.ForEach(x => Destroy(x.gameObject));
			directChatMemberList.Clear();
		}

		public void SetNewMessageItr(IEnumerable<NewMessageList> newMessageItr)
		{
			// A row's badge is on when any entry has its room id; the sequence is scanned once per
			// row.
			directChatMemberList.ForEach(x => x.SetNewMessageBadge(newMessageItr.Any(y => y.roomId == x.RoomId)));
		}

		public void SetLatestMessageItr(IEnumerable<MessageList> messageItr)
		{
			// Every row is reset first, so a room missing from messageItr loses its older latest
			// message. If several messages share a room, the last one wins.
			directChatMemberList.ForEach(x => x.SetDefaultMessage());
			foreach (var message in messageItr)
			{
				var parts = directChatMemberList.FirstOrDefault(y => y.RoomId == message.roomId);
				if (parts != null)
				{
					parts.SetLatestMessage(message.data);
				}
			}
		}
	}
}
