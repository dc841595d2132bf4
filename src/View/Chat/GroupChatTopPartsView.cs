/*
 * Shows one chat room row: its name, an owner mark, the latest message and how long ago the room
 * was updated. Init stores roomId. OpenGroupChat and LeaveGroupChat send that id to the
 * INormalChatEventHandler, and GroupChatTopListView reads it to match badges and messages to rows.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using RenvaNix.Core.Extension;

using Alice.Controller.Common;
using Alice.EventHandler.Chat;
using Alice.View.Common;
using Alice.Config;
using Alice.View.Chat;
using Aries.Chat;

namespace Alice.View.Chat
{
	public class GroupChatTopPartsView : MonoBehaviour
	{
		[SerializeField] private Text groupNameText;
		[SerializeField] private Text groupLatestMessageText;
		[SerializeField] private GameObject noticeNewMessageImage;
		[SerializeField] private GameObject ownerImage;
		[SerializeField] private Text updatedTimeText;

		private int roomId;
		public int RoomId
		{
			get {
				return roomId;
			}
		}

		public void Init(ChatRoom room, bool isMaster)
		{
			roomId = room.roomId;

			SetGroupName (room.roomName);
			ownerImage.SetActive (isMaster);
			SetRecentMessageDate (room.updatedTime);
		}


		public void OpenGroupChat()
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller => 
				controller.OnOpenGroupChat(roomId)
			);
		}

		public void LeaveGroupChat()
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller => 
				controller.OnLeaveGroupChat (roomId)
			);
		}


		/// <summary>
		/// New message flag.
		/// </summary>
		/// <param name="isNew">If set to <c>true</c> is new.</param>
		public void SetNewMessageBadge(bool isNew)
		{
			// The badge object is optional; when none is assigned, the call does nothing.
			if (noticeNewMessageImage != null) {
				noticeNewMessageImage.SetActive (isNew);
			}
		}


		private void SetGroupName(string nameValueString)
		{
			groupNameText.text = nameValueString;
		}

		/// <summary>
		/// Sets the group latest message.
		/// </summary>
		/// <param name="latestMessageValueString">Latest message value string.</param>
		public void SetGroupLatestMessage(string latestMessageValueString)
		{
			// A message equal to NormalChatTopPopupView.stampCheckStr is replaced by fixed stamp
			// text in brown instead of its raw value.
			if (latestMessageValueString == NormalChatTopPopupView.stampCheckStr) {
				groupLatestMessageText.color = Config.TextColorConfig.GetRgbColor (Config.TextColorConfig.TextColor.Brown);
				groupLatestMessageText.text = "已送出貼圖。";
			} else {
				groupLatestMessageText.color = Config.TextColorConfig.GetRgbColor (Config.TextColorConfig.TextColor.Black);
				groupLatestMessageText.text = latestMessageValueString;
			}
		}

		public void SetDefaultMessage()
		{
			groupLatestMessageText.color = Config.TextColorConfig.GetRgbColor (Config.TextColorConfig.TextColor.Beige);
			groupLatestMessageText.text = "尚未有訊息。";
		}


		public void SetRecentMessageDate(DateTime recentMessageDateValue)
		{
			// Only the largest non-zero unit of now minus the given time is shown: 1 day 3 hours
			// gives 1日前, 2 hours 5 minutes gives 2小時前, and 45 seconds gives 45秒前.
			DateTime now = Aries.Http.Util.ServerTime.Now;

			var dayTime = (now - recentMessageDateValue).Days;
			if (dayTime > 0) {
				updatedTimeText.text = dayTime.ToString () + "日前";
				return;
			}

			// Hours is the hour component, 0 to 23, not the total; longer spans were already
			// handled by Days above.
			var hourTime = (now - recentMessageDateValue).Hours;
			if (hourTime > 0) {
				updatedTimeText.text = hourTime.ToString () + "小時前";
				return;
			}

			var minuteTime = (now - recentMessageDateValue).Minutes;
			if (minuteTime > 0) {
				updatedTimeText.text = minuteTime.ToString () + "分前";
				return;
			}

			// A time later than server now makes every component zero or negative, so it falls
			// through to here and shows a zero or negative count.
			var secondTime = (now - recentMessageDateValue).Seconds;
			updatedTimeText.text = secondTime.ToString () + "秒前";
		}
	}
}
