/*
 * Fills one direct chat row from a ChatUserInfo and reports clicks to the controller's
 * INormalChatEventHandler with the row's RoomId. The leader card sprite comes through the setImage
 * callback and may arrive after the row is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Controller.Common;
using Alice.EventHandler.Chat;
using Alice.Model.Card;
using Aries.Chat;

namespace Alice.View.Chat
{
	/// <summary>
	/// One row of the direct chat list: the partner's name, level and leader card image, the
	/// latest message and the new message badge. Opens or leaves that direct room.
	/// </summary>
	public class DirectChatMemberPartsView : MonoBehaviour
	{
		[SerializeField] private Text userNameText;
		[SerializeField] private Text userLevelValueText;
		[SerializeField] private Text latestMessageText;
		[SerializeField] private Image leaderCardImage;
		[SerializeField] private GameObject noticeNewMessageImage;

		public int RoomId { get; private set; }

		public void Init(int roomId, ChatUserInfo userInfo, IEnumerable<CardMstModel> cardMstModelList, Action<CardMstModel, Action<Sprite>> setImage)
		{
			// RoomId is set before the null check. A row with no user info can still open and
			// leave its room, but it keeps the prefab's texts and gets no default message.
			RoomId = roomId;
			if (userInfo == null)
			{
				return;
			}
			userNameText.text = userInfo.name;
			if (userLevelValueText != null)
			{
				userLevelValueText.text = userInfo.level.ToString();
			}
			var cardMstModel = cardMstModelList == null ? null : cardMstModelList.FirstOrDefault(x => x.CardMstId == userInfo.leaderCardMstId);
			if (cardMstModel != null && setImage != null && leaderCardImage != null)
			{
				setImage(cardMstModel, sprite =>
				{
					// Unity's overloaded equality makes this false once the row has been
					// destroyed, so a sprite that arrives after ClearDirectChatMemberList is
					// dropped.
					if (this != null)
					{
						leaderCardImage.sprite = sprite;
					}
				});
			}
			SetDefaultMessage();
		}

		public void OpenDirectChat()
		{
			// ExecuteEvents.Execute reaches only the handlers on BaseController.Instance's own
			// game object, not on its parents or children.
			ExecuteEvents.Execute<INormalChatEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
				controller.OnOpenDirectChat(RoomId));
		}

		public void LeaveDirectChat()
		{
			ExecuteEvents.Execute<INormalChatEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
				controller.OnLeaveDirectChat(RoomId));
		}

		public void SetNewMessageBadge(bool isNew)
		{
			if (noticeNewMessageImage != null)
			{
				noticeNewMessageImage.SetActive(isNew);
			}
		}

		public void SetLatestMessage(string latestMessageValueString)
		{
			// A message equal to NormalChatTopPopupView.stampCheckStr stands for a sent stamp, so
			// a fixed notice is shown instead of its text.
			latestMessageText.text = latestMessageValueString == NormalChatTopPopupView.stampCheckStr ? "已送出貼圖。" : latestMessageValueString;
		}

		public void SetDefaultMessage()
		{
			latestMessageText.text = "尚未有訊息。";
		}
	}
}
