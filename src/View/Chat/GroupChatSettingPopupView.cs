/*
 * Lets the user pick followers to add to a group chat, twenty per page, and keeps the picked ids
 * across page changes. Show copies the GroupChatSettingData fields and builds the current page
 * through SetParts, then sets the pager, remaining-slot and button labels. SetUserId and
 * ResetUserId add and remove picks. After each change they refresh the slot label and re-run
 * ArriveMaxNum, so rows stop accepting additions at the room limit. SendGroupChatSetting hands the
 * collected userIdList to the INormalChatEventHandler reached through BaseController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using UniRx;

using RenvaNix.Core.Extension;

using Alice.Config;
using Alice.Model.Card;
using Alice.Model.RelationShip;
using Alice.Controller.Chat;
using Alice.EventHandler.Chat;
using Alice.View.Common;
using Alice.Controller.Common;
using Alice.Net.Http.Chat;


namespace Alice.View.Chat
{
	public class GroupChatSettingPopupView : PopupView
	{
		[SerializeField] private Text pagerValueText;
		[SerializeField] private GameObject memberAddListPartsPrefab;
		[SerializeField] private RectTransform memberAddListParent;
		[SerializeField] private Text settingMemberNumText;
		[SerializeField] private GameObject noDataTextObj;
		[SerializeField] private InputField searchInputField;
		[SerializeField] private Text setButtonText;



		/// <summary>
		/// Row views for the current page only; SetParts destroys and rebuilds them on every page
		/// change.
		/// </summary>
		private List<MemberAddListPartsView> memberAddList = new List<MemberAddListPartsView> ();

		//フォロワーデータ
		private IEnumerable<RelationShipModel> groupRelationShipModelItr = new List<RelationShipModel>();
		//cardデータ
		private List<CardMstModel> cardMstModelList = new List<CardMstModel>();

		/// <summary>
		/// Ids picked so far, kept across pages; SetParts re-marks rows from it, and its count
		/// drives every limit check.
		/// </summary>
		private List<int> userIdList = new List<int>();

		private int memberNum;
		private int maxChatJoinRoomNum;
		private int maxChatRoomJoinUserNum;
		/// <summary>
		/// Called with a row's card, null when no card matched, and a callback that receives the
		/// sprite.
		/// </summary>
		private Action<CardMstModel, Action<Sprite>> setImage;

		private readonly int pageUnit = 20;
		private int nowPage = 0;
		private int lastPage;

		private string roomName;

		public override void Show<T> (Transform container, T data, Action action)
		{
			// Data of any other type makes this null, and the next line then throws.
			GroupChatSettingData initGroupData = data as GroupChatSettingData;

			groupRelationShipModelItr = initGroupData.groupRelationShipModelItr;
			cardMstModelList = initGroupData.cardMstModelList;
			memberNum = initGroupData.memberNum;
			maxChatJoinRoomNum = initGroupData.maxChatJoinRoomNum;
			maxChatRoomJoinUserNum = initGroupData.maxChatRoomJoinUserNum;
			roomName = initGroupData.roomName;
			setImage = initGroupData.setImage;


			// nowPage is not reset here, so the page built is whichever page this instance last
			// held.
			SetParts (nowPage);
			// Ceiling of count over pageUnit: 0 items give 0 pages, 20 give 1, 21 give 2.
			lastPage = groupRelationShipModelItr.Any () ? (groupRelationShipModelItr.Count () - 1) / pageUnit + 1 : 0; //ページ数取得

			base.Show<T> (container, data, action);

			SetPagerValueText (nowPage + 1, lastPage);
			SetMemberCountText ();
			SetSetOnButtonText ();
		}


		private void SetParts(int page)
		{
			//子要素破棄
			memberAddList.ForEach (x => {
				Destroy (x.gameObject);
			});
			memberAddList.Clear ();

			// The empty-state text depends on the whole sequence, not just the rows on this page.
			if (groupRelationShipModelItr.Count () > 0) {
				noDataTextObj.SetActive (false);
			} else {
				noDataTextObj.SetActive (true);
			}

			//対象に近いユーザーを一定数パーツ生成
			groupRelationShipModelItr
				.Where((elem, index) => index >= page * pageUnit && index < (page + 1) * pageUnit)
				.For((elem, index) => {
					// The Where above keeps indices from page*pageUnit to (page+1)*pageUnit-1, so
					// page 1 builds items 20 to 39.
					GameObject clone = Instantiate(memberAddListPartsPrefab);
					clone.transform.SetParent(memberAddListParent, false);
					memberAddList.Add(clone.GetComponent<MemberAddListPartsView>());
					// With no matching card, cardMstModel stays null and is still handed to
					// setImage.
					CardMstModel cardMstModel = cardMstModelList.FirstOrDefault(y => y.cardMstRecord.cardMstId == elem.CharacterMstId);
					// Image loading is deferred: the row gets a callback that forwards to setImage
					// with this row's card.
					memberAddList.Last().Init(elem, this, act => {
						setImage(cardMstModel, act);
					});
				});

			// New rows get the current enable state before earlier picks are restored below.
			ArriveMaxNum ();

			memberAddList.ForEach (x => {
				// Re-marks rows whose users were picked on an earlier visit to this page.
				if(userIdList.Any(y => y == x.GetUserId())) {
					x.SetSelected ();
				}
			});
		}

		public void Search()
		{
			// Every row is shown first, so a shorter or cleared query brings back rows hidden
			// earlier.
			memberAddList.ForEach (x => {
				x.gameObject.SetActive(true);
			});
			
			// Only current-page rows are filtered. An empty query matches every name, because
			// StartsWith with an empty string is true. Rows rebuilt by a page change are not
			// filtered again.
			memberAddList
				.Where (x => !x.Name.StartsWith (searchInputField.text))
				.ForEach (x => {
					x.gameObject.SetActive (false);
				});
		}

		/// <summary>
		/// The +1 counts the current user. When chosen plus existing members plus self reaches
		/// maxChatRoomJoinUserNum, every row stops accepting additions.
		/// </summary>
		private void ArriveMaxNum()
		{
			// Example: limit 32, memberNum 5 and 26 picks give 26 + 5 + 1 = 32, so every row is
			// disabled.
			if (userIdList.Count + memberNum + 1 >= maxChatRoomJoinUserNum) {
				memberAddList.ForEach (x => {
					x.DisableAddMember ();
				});
			} else {
				memberAddList.ForEach (x => {
					x.EnableAddMember ();
				});
			}
		}


		/// <summary>
		/// ページャの一つ前のボタンを押した処理
		/// </summary>
		public void SetPrevPage()
		{
			// Clamped at the first page; the list's scroll position resets so the new page starts
			// at its top.
			if (--nowPage < 0) {
				nowPage = 0;
			}
			memberAddListParent.anchoredPosition = Vector2.zero;

			/* 選択中ページ番号を通知 */
			SetParts(nowPage);
			SetPagerValueText (nowPage + 1, lastPage);
		}

		/// <summary>
		/// ページャの一つ後のボタンを押した処理
		/// </summary>
		public void SetNextPage()
		{
			// Clamped to the last page index, lastPage - 1.
			if (++nowPage >= lastPage) {
				nowPage = lastPage - 1;
			}
			memberAddListParent.anchoredPosition = Vector2.zero;

			/* 選択中ページ番号を通知 */
			SetParts(nowPage);
			SetPagerValueText (nowPage + 1, lastPage);
		}



		/// <summary>
		/// When the room is already full, this shows a popup and returns false without adding
		/// anything. Otherwise it records the id, even one already present, and refreshes the label
		/// and the row states.
		/// </summary>
		public bool SetUserId(int userId)
		{
			// This check reads LoadedConfig.MaxChatRoomJoinUserNum, the same limit the caller
			// passes in as maxChatRoomJoinUserNum for ArriveMaxNum.
			if (memberNum + 1 + userIdList.Count() >= LoadedConfig.MaxChatRoomJoinUserNum) {
				BaseController.Instance.OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>("CommonOKPopup", 
					new Alice.View.Common.Popup.GeneralPopupView.InitData(string.Format ("此群組無法再邀請更多成員。{0}一個群組的成員最多至32人。", Environment.NewLine),
						null, null), null);
				return false;
			}

			userIdList.Add (userId);
			SetMemberCountText ();
			ArriveMaxNum ();

			return true;
		}

		public void ResetUserId(int userId)
		{
			// List.Remove drops only the first matching entry.
			if (userIdList.Contains (userId)) {
				userIdList.Remove (userId);
			}
			// The label and row states are refreshed even when the id was not in the list.
			SetMemberCountText ();
			ArriveMaxNum ();
		}


		/// <summary>
		/// グループチャット参加時、保持しているIDのリストをControllerに送る
		/// </summary>
		public void SendGroupChatSetting()
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler>(controller => 
				controller.OnSendGroupChatSetting(this, userIdList)
			);
		}

		/// <summary>
		/// 人数目安を設定する
		/// </summary>
		private void SetMemberCountText()
		{
			// memberNum + 1 is positive for a non-negative memberNum, so Min yields the first
			// operand. For example, limit 32 and memberNum 5 give max 26, and 3 picks show 23/26.
			var max = Mathf.Min (maxChatRoomJoinUserNum - (memberNum+1), maxChatRoomJoinUserNum);
			// At or past max, the remaining count is drawn in red, for example 0/26.
			if (userIdList.Count >= max) {
				settingMemberNumText.text = string.Format ("<color={0}>{1}</color>", Config.TextColorConfig.GetHtmlColor (Config.TextColorConfig.TextColor.Red), 
					                           (max - userIdList.Count).ToString ()) + "/" + max.ToString ();
			} else {
				settingMemberNumText.text = (max - userIdList.Count).ToString() + "/" + max.ToString();
			}
		}


		private void SetPagerValueText(int currentPageValue, int totalPageValue)
		{
			pagerValueText.text = currentPageValue.ToString() + "/" + totalPageValue.ToString();
		}


		private void SetSetOnButtonText()
		{
			// An empty roomName selects the first label; any other value, null included, selects
			// the second.
			if (roomName == string.Empty) {
				setButtonText.text = "創造";
			} else {
				setButtonText.text = "追加";
			}
		}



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



		#region タブ情報
		/// <summary>
		/// 選択中のページを設定する
		/// </summary>
		/// <param name="pageNum">Page number</param>
		public void SetSelectedTabPage(int pageNum)
		{
			BaseController.Instance.gameObject.ExecuteEvents<INormalChatEventHandler> (controller => 
				controller.SetSelectedTabPageFromGroupChatSetting(pageNum)
			);
			// The sub popup is hidden only after the controller has received the chosen page.
			HideSubPopup ();
		}
		#endregion
	}
}
