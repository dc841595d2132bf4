/*
 * Keeps one GroupChatTopPartsView row per chat room, created under this object's transform, and
 * later updates those rows by matching roomId. SetGroupChatTopList appends rows and marks the one
 * whose masterUserId equals the given userId. ClearGroupChatTopList destroys all rows. The badge
 * and latest-message setters touch only rows that already exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using RenvaNix.Core.Extension;

using Alice.Controller.Chat;
using Alice.Controller.Common;
using Alice.EventHandler.Chat;
using Alice.Net.Http.Chat;
using Alice.Net.Http.Common;
using Alice.View.Card;
using Alice.View.Chat;

namespace Alice.View.Chat
{
	public class GroupChatTopListView : MonoBehaviour
	{
		[SerializeField] private GameObject groupChatTopPartsPrefab;


		private List<GroupChatTopPartsView> groupChatTopList = new List<GroupChatTopPartsView> ();


		/// <summary>
		/// Set the group chat top list.
		/// </summary>
		/// <param name="roomList">Room list.</param>
		public void SetGroupChatTopList(List<Aries.Chat.ChatRoom> roomList, int userId)
		{
			roomList.ForEach (x => {
				GameObject clone = Instantiate(groupChatTopPartsPrefab);
				// Passing false keeps the prefab's local layout instead of preserving its world
				// position.
				clone.transform.SetParent(transform, false);
				groupChatTopList.Add(clone.GetComponent<GroupChatTopPartsView>());
				groupChatTopList.Last().Init(x, (userId == x.masterUserId));
			});
		}


		/// <summary>
		/// Clears the group chat top list.
		/// </summary>
		public void ClearGroupChatTopList()
		{
			groupChatTopList.ForEach (x => {
				Destroy(x.gameObject);
			});
			groupChatTopList.Clear ();
		}


		/// <summary>
		/// Sets the new message flag.
		/// </summary>
		/// <param name="newMessageItr">New message itr.</param>
		public void SetNewMessageItr(IEnumerable<NewMessageList> newMessageItr)
		{
			groupChatTopList.ForEach (x => {
				// A row's badge is on when any entry shares its roomId; the sequence is scanned
				// once per row.
				x.SetNewMessageBadge (newMessageItr.Any (y => y.roomId == x.RoomId));
			});
		}


		/// <summary>
		/// 各ルームの最新メッセージを取得してくる
		/// </summary>
		/// <param name="messageItr">Message itr.</param>
		public void SetLatestMessageItr(IEnumerable<MessageList> messageItr)
		{
			// Resetting first leaves rooms with no entry in messageItr showing the default text;
			// when one room has several entries, the last one in the sequence wins.
			groupChatTopList.ForEach (x => x.SetDefaultMessage ());
			messageItr.ForEach (x => {
				if (groupChatTopList == null) {
					return;
				}
				var groupChatTop = groupChatTopList.FirstOrDefault (y => x.roomId == y.RoomId);
				if(groupChatTop != null){
					groupChatTop.SetGroupLatestMessage (x.data);
				}
			});

		}
	}
}
