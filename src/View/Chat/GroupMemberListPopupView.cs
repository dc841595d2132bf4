/*
 * Lists a group's members with a delete row for each, along with the room name and member count.
 * Show copies the GroupMemberListData fields and builds rows through SetParts. It then lets only
 * the master press the group-name button. DeleteMember, ShowChatPopup and the close and hide
 * methods forward requests to the INormalChatEventHandler on BaseController without changing the
 * rows here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Aries.Chat;

using RenvaNix.Core.Extension;

using Alice.Model.Card;
using Alice.Controller.Chat;
using Alice.EventHandler.Chat;
using Alice.View.Common;
using Alice.Controller.Common;

namespace Alice.View.Chat
{
	public class GroupMemberListPopupView : PopupView
	{
		[SerializeField] private GameObject memberDeleteListPartsPrefab;
		[SerializeField] private RectTransform memberDeleteListParent;
		[SerializeField] private Text memberListNumText;
		[SerializeField] private Text groupNameText;
		[SerializeField] private GameObject noDataTextObj;
		[SerializeField] private Button groupNameButton;
		/// <summary>
		/// Current row views; SetParts destroys and rebuilds them.
		/// </summary>
		private List<MemberDeleteListPartsView> memberDeleteList = new List<MemberDeleteListPartsView> ();


		//フォロワーデータ
		private IEnumerable<ChatUserInfo> groupChatUserInfoItr = new List<ChatUserInfo>();

		//cardデータ
		private List<CardMstModel> cardMstModelList = new List<CardMstModel>();

		private bool isMaster;
		private int maxChatJoinRoomNum;

		private Action<CardMstModel, Action<Sprite>> setImage;

		private readonly int pageUnit = 20;
		private int nowPage = 0;
		private int lastPage;


		public override void Show<T> (Transform container, T data, Action action)
		{
			// Data of any other type makes this null, and the next line then throws.
			GroupMemberListData initGroupData = data as GroupMemberListData;

			groupChatUserInfoItr = initGroupData.groupChatUserInfoItr;
			cardMstModelList = initGroupData.cardMstModelList;
			isMaster = initGroupData.isMaster;
			maxChatJoinRoomNum = initGroupData.maxChatJoinRoomNum;
			setImage = initGroupData.setImage;

			groupNameText.text = initGroupData.roomName;

			SetParts (nowPage);

			base.Show<T> (container, data, action);

			// Only the room master can press the group-name button.
			groupNameButton.interactable = isMaster;

			// Integer division plus one: 0 or 19 members give 1 page, 20 give 2.
			lastPage = groupChatUserInfoItr.Count() / pageUnit + 1; 

			SetPagerValueText (nowPage + 1, lastPage);
			SetMemberCountText ();
		}


		/// <summary>
		/// Creates one row for every member in the sequence; the page argument does not filter
		/// them.
		/// </summary>
		private void SetParts(int page)
		{
			//子要素破棄
			memberDeleteList.ForEach (x => {
				Destroy (x.gameObject);
			});
			memberDeleteList.Clear ();


			if (groupChatUserInfoItr.Count () > 0) {
				noDataTextObj.SetActive (false);
			} else {
				noDataTextObj.SetActive (true);
			}

			//対象に近いユーザーを一定数パーツ生成
			groupChatUserInfoItr
				.For((elem, index) => {
					GameObject clone = Instantiate(memberDeleteListPartsPrefab);
					clone.transform.SetParent(memberDeleteListParent, false);
					memberDeleteList.Add(clone.GetComponent<MemberDeleteListPartsView>());
					// With no matching card, cardMstModel stays null and is still passed to
					// setImage when the row requests its image.
					CardMstModel cardMstModel = cardMstModelList.FirstOrDefault(y => y.cardMstRecord.cardMstId == elem.gvgCharacterMstId);
					memberDeleteList.Last().Init(elem, this, isMaster, act => {
						setImage(cardMstModel, act);
					});
				});
		}


		public void ShowChatPopup(string pagePopupName)
		{
			// The handler receives the popup name, the current group name and the Text component
			// that shows it.
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller =>
				controller.OnShowChatPopup(pagePopupName, groupNameText.text, groupNameText)
			);
		}


		/// <summary>
		/// ページャの一つ前のボタンを押した処理
		/// </summary>
		public void SetPrevPage()
		{
			// Clamped at 0; the scroll position resets to the top before the rows are rebuilt.
			if (--nowPage < 0) {
				nowPage = 0;
			}
			memberDeleteListParent.anchoredPosition = Vector2.zero;

			SetParts(nowPage);
			SetPagerValueText (nowPage + 1, lastPage);
		}

		/// <summary>
		/// ページャの一つ後のボタンを押した処理
		/// </summary>
		public void SetNextPage()
		{
			// Clamped to lastPage - 1.
			if (++nowPage >= lastPage) {
				nowPage = lastPage - 1;
			}
			memberDeleteListParent.anchoredPosition = Vector2.zero;

			SetParts(nowPage);
			SetPagerValueText (nowPage + 1, lastPage);
		}

		/// <summary>
		/// メンバーを削除する
		/// </summary>
		public void DeleteMember(int userId)
		{
			Debug.Log ("DeleteMember");
			// Only forwards the request; this view's rows stay as they are until SetParts runs
			// again.
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller => 
				controller.OnDeleteMember(this, userId)
			);
		}



		/// <summary>
		/// 人数目安を設定する
		/// </summary>
		private void SetMemberCountText()
		{
			// The shown count is one more than the member entries, so 31 entries against a limit
			// of 32 read 32/32 in red.
			if ((groupChatUserInfoItr.Count() + 1) >= maxChatJoinRoomNum) {
				memberListNumText.text = "成員:  " + string.Format("<color={0}>{1}</color>", Config.TextColorConfig.GetHtmlColor(Config.TextColorConfig.TextColor.Red), (groupChatUserInfoItr.Count()+1).ToString()) + "/" + maxChatJoinRoomNum.ToString();
			} else {
				memberListNumText.text = "成員:  " + (groupChatUserInfoItr.Count() + 1).ToString() + "/" + maxChatJoinRoomNum.ToString();
			}
		}


		private void SetPagerValueText(int currentPageValue, int totalPageValue)
		{
		}


		#region 外側を押されたかどうか
		public void CloseWholePopup()
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler>(controller => 
				controller.OnCloseWholePopup(this)
			);
		}

		public void HideSubPopup()
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller =>
				controller.OnHideSubPopup (this)
			);
		}
		#endregion
	}
}
