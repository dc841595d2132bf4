using System;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using System.Text.RegularExpressions;

using AG.Net;

using Alice.AssetBundle.Card;

using Alice.Config;

using Alice.Controller.Common;

using Alice.Controller.Profile;

using Alice.Data.Chat;

using Alice.EventHandler.Chat;

using Alice.Model.Card;

using Alice.Model.Character;

using Alice.Model.Chat;

using Alice.Model.Mst;

using Alice.Model.RelationShip;

using Alice.Model.User;

using Alice.Net.Http.Chat;

using Alice.Net.Http.Common;

using Alice.Net.Http.Profile;

using Alice.Net.Http.RelationShip;

using Alice.View.Chat;

using Alice.View.Common;

using Alice.View.Common.Footer;

using Alice.View.Common.Popup;

using Aries.Chat;

using Aries.Common;

using Aries.GameLib;

using Aries.Http;

using Aries.Reflector;

using UniRx;



using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

using RenvaNix.Core.Common;

using RenvaNix.Core.Local;

using RenvaNix.Util;



namespace Alice.Controller.Chat {

	/// <summary>
	/// Implements the contract and normal-chat handler interfaces, so the chat views call back into
	/// the public methods below rather than talking to InGameChat directly.
	/// </summary>
	public class ChatControllerExtension : MonoBehaviour, IEventSystemHandler, IContractEventHandler, INormalChatEventHandler {

		/// <summary>
		/// BaseController on the same GameObject; every popup show or hide, error popup and scene
		/// transition goes through it.
		/// </summary>
		protected BaseController controller;

		/// <summary>
		/// Chat client: either the InGameChat already on this GameObject or one that Initialize
		/// adds.
		/// </summary>
		[NonSerialized]

		public InGameChat chat;

		/// <summary>
		/// The own user; its UserId is compared with masterUserId to decide master rights, and it
		/// is filtered out of member lists.
		/// </summary>
		protected UserModel userModel;

		/// <summary>
		/// Null until Initialize assigns it; SetData polls for this field to become non-null.
		/// </summary>
		protected List<ChatFixedMessageDataModel> fixedMessageModelList;

		protected List<ChatStampMstModel> stampModelList;

		/// <summary>
		/// Handed to the list and setting views together with a sprite-loading delegate so they can
		/// show card images.
		/// </summary>
		private List<CardMstModel> cardMstModelList;

		private IEnumerable<CharacterModel> characterModelItr;

		/// <summary>
		/// Set to true by SetData once fixed messages are available; nothing in this class resets
		/// it.
		/// </summary>
		[NonSerialized]

		public bool isPrepareChat;

		[NonSerialized]

		public NormalChatTopPopupView normalChatTop;

		/// <summary>
		/// Maps a direct room id to the other member of that room. A null value means the member is
		/// still being fetched, and the coroutines that wait on ContainsValue(null) depend on every
		/// pending entry being filled.
		/// </summary>
		private Dictionary<int, ChatUserInfo> directMemberDic = new Dictionary<int, ChatUserInfo>();

		private List<RelationShipModel> relationShipModelList = new List<RelationShipModel>();

		/// <summary>
		/// Stays -1 until a guild room is found; OnExitToNextTab re-enters the guild room only when
		/// this is above zero.
		/// </summary>
		private int guildRoomId = -1;

		private ChatRoom roomGuild;

		/// <summary>
		/// Group rooms only, newest updatedTime first; its count is checked against the join and
		/// create limits.
		/// </summary>
		private List<ChatRoom> roomGroupList = new List<ChatRoom>();

		/// <summary>
		/// Members of the entered group room, replaced whenever the setting or member-list popup
		/// loads; OnDeleteMember looks names up here.
		/// </summary>
		private List<ChatUserInfo> inRoomChatUserInfoList = new List<ChatUserInfo>();

		/// <summary>
		/// Popup to hide once the pending operation finishes; each hide path sets it back to null,
		/// so it is hidden once.
		/// </summary>
		private PopupView closePopup;

		/// <summary>
		/// One entry per recorded room and last message id, restored from Kvs and saved back to it;
		/// new-message lists are filtered against these ids.
		/// </summary>
		private List<NewMessageList> openedMessageList = new List<NewMessageList>();

		/// <summary>
		/// The poll instance currently scheduled; each poll replaces it with the next one, so
		/// StopNewMessagePolling always targets the latest.
		/// </summary>
		[NonSerialized]

		public IEnumerator newMessagePollingCor;

		/// <summary>
		/// Guards OnShowChatPopup while a member list is loading; it is cleared when the setting or
		/// member-list popup is shown, or when the relation request fails.
		/// </summary>
		private bool isPreparePopup;

		/// <summary>
		/// Fallback timer started by OnSendMessage; OnGetMessageList stops it when a message list
		/// arrives first.
		/// </summary>
		private Coroutine hideMaskOnErrorCoroutine;

		

		public ChatControllerExtension() {
		}

		/// <summary>
		/// Resolves components and cached data, then invokes callback. If fixed messages are
		/// cached, callback runs at once; otherwise it runs only after ChatApi fetches them. On a
		/// fetch failure only the error popup appears, and callback is not called.
		/// </summary>
		public void Initialize(Action callback) {
			this.controller = base.GetComponent<BaseController>();
			this.chat = base.GetComponent<InGameChat>();
			// The listener is added only when this method creates the InGameChat, so a chat
			// component that already existed gets no listener from here.
			if (this.chat == null) {
				this.chat = base.gameObject.AddComponent<InGameChat>();
				NormalChatMessageListener normalChatMessageListener = base.gameObject.AddComponent<NormalChatMessageListener>();
				normalChatMessageListener.Init(this);
				this.chat.AddMessageListener(normalChatMessageListener);
			}
			this.userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			this.stampModelList = AriesSingleton<ChatStampMstModelRepository>.Instance.GetAll();
			this.cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			this.characterModelItr = AriesSingleton<CharacterModelRepository>.Instance.GetAllByCharacterMst();
			// Restores last-seen message ids from Kvs, so rooms read in an earlier session are not
			// shown as new.
			ChatNewMessageValue dataSync = AriesSingleton<Kvs>.Instance.GetDataSync<ChatNewMessageValue>();
			if (dataSync != null && dataSync.openedMessageList != null) {
				this.openedMessageList = dataSync.openedMessageList;
			}
			this.fixedMessageModelList = AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAll();
			if (CollectionUtil.IsNullOrEmpty(this.fixedMessageModelList)) {
				ChatApi.GetFixedMessageList(delegate(GetFixedMessageListRes res) {
					// Reads the repository again once the request succeeds, instead of taking the
					// list from the response.
					this.fixedMessageModelList = AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAll();
					callback();
				}, delegate(IEnumerable<TelvonexResError> res) {
					this.controller.OnShowErrorPopup(res);
				});
				return;
			}
			callback();
		}

		

		/// <summary>
		/// Stops the stored poll before waiting for readiness again, so re-enabling does not leave
		/// an older poll running beside a new one.
		/// </summary>
		private void OnEnable() {
			this.StopNewMessagePolling();
			base.StartCoroutine(this.SetData());
		}

		

		/// <summary>
		/// Re-reads fixed messages, then bundles the shared chat state with the target user for a
		/// direct-chat popup.
		/// </summary>
		public NormalChatPopupData PopupInitData(int targetUserId, string targetUserName) {
			this.fixedMessageModelList = AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAll();
			return new NormalChatPopupData {
				chat = this.chat,
				userModel = this.userModel,
				fixedMessageModelList = this.fixedMessageModelList,
				stampModelList = this.stampModelList,
				characterModelItr = this.characterModelItr,
				directUserId = targetUserId,
				directUserName = targetUserName
			};
		}

		

		/// <summary>
		/// Waits only for the list to be non-null; an empty list from the repository ends the wait
		/// at once.
		/// </summary>
		private IEnumerator SetData() {
			yield return new WaitWhile(() => this.fixedMessageModelList == null);
			this.isPrepareChat = true;
			yield break;
		}

		

		/// <summary>
		/// Stops only the instance in the field, and leaves the field set afterwards.
		/// </summary>
		public void StopNewMessagePolling() {
			if (this.newMessagePollingCor != null) {
				base.StopCoroutine(this.newMessagePollingCor);
			}
		}

		

		public void OnGetChatRoomList(PopupView chatTop, int directUserId, string directUserName) {
			base.StartCoroutine(this.SetChatPopup(chatTop, directUserId, directUserName));
		}

		

		/// <summary>
		/// Shows the API mask, opens the reflector with the chat line, waits until it reports open,
		/// and only then assigns normalChatTop. A directUserId above zero starts a direct chat with
		/// that user; otherwise the initial room list is loaded.
		/// </summary>
		private IEnumerator SetChatPopup(PopupView chatTop, int directUserId, string directUserName) {
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
			MultiLine reflectorUrl = NetHelper.Instance.ChatMultiLine;
			RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Open(reflectorUrl);
			this.chat.ReflectorUrl = reflectorUrl;
			yield return new WaitUntil(() => RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.IsOpen());
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
			// A direct cast, so a popup of any other type throws InvalidCastException here.
			this.normalChatTop = (NormalChatTopPopupView)chatTop;
			if (directUserId > 0) {
				this.chat.GetRoomList(delegate(List<ChatRoom> r) {
					this.OnGetRoomListCreateDirectChat(r, directUserId, directUserName);
				}, null);
			} else {
				this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetInitRoomList), null);
			}
			yield break;
		}

		

		/// <summary>
		/// Inside a room, the selected users are added to it; an empty selection returns early and
		/// leaves the setting popup open. Outside a room, the setting popup is closed and the name
		/// input opens, carrying the selected ids forward for OnSendNameInput.
		/// </summary>
		public void OnSendGroupChatSetting(PopupView groupChatSetting, List<int> userIdList) {
			this.closePopup = groupChatSetting;
			if (this.chat.EnteredRoomId > 0) {
				int roomId = this.chat.EnteredRoomId;
				if (userIdList.Count == 0) {
					return;
				}
				this.AddRoomUserOnCreate(roomId, userIdList);
				return;
			} else {
				GroupNameInputData data = new GroupNameInputData {
					userIdList = userIdList,
					description = "請輸入群組名稱。"
				};
				this.controller.OnHidePopup(groupChatSetting, delegate {
					this.controller.OnShowPopup<GroupNameInputData>("GroupNameInputPopup", data, null);
				}, null);
				// ShowGroupChatSetting sets the top popup's alpha to 0; this restores it.
				this.normalChatTop.SetAlpha(1f);
				return;
			}
		}

		

		/// <summary>
		/// An empty name shows a notice. Otherwise the name passes the keyword filter and then
		/// either renames the entered room or creates a new group room.
		/// </summary>
		public void OnSendNameInput(PopupView groupChat, string roomName, List<int> userIdList, Text groupNameText) {
			this.closePopup = groupChat;
			if (string.IsNullOrEmpty(roomName)) {
				GeneralPopupView.InitData data = new GeneralPopupView.InitData("未輸入群組名稱。", null, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
				return;
			}
			Action onSuccess = delegate {
				if (this.chat.EnteredRoomId > 0) {
					int currentRoomId = this.chat.EnteredRoomId;
					// After the rename, the list is re-read with groupNameText so
					// SetGroupRoomAsync can update that label to the new name.
					ChatApi.SetChatName(currentRoomId, roomName, delegate(CommonRes res) {
						this.chat.GetRoomList(delegate(List<ChatRoom> x) {
							this.OnGetGroupRoomListChangeName(x, groupNameText);
						}, null);
						this.normalChatTop.ClearRoomList();
						if (this.closePopup != null) {
							this.controller.OnHidePopup(this.closePopup, null, null);
							this.normalChatTop.SetAlpha(1f);
							this.closePopup = null;
						}
					}, null);
				} else {
					// The group path passes 1 here, where the direct-chat path passes 0.
					this.chat.CreateRoom(roomName, delegate(ChatRoom r) {
						this.OnCreateRoomGroupChat(r, userIdList);
					}, 1, null);
					// The popup is hidden right after the create request is sent, without waiting
					// for the room callback.
					if (this.closePopup != null) {
						this.controller.OnHidePopup(this.closePopup, null, null);
						this.normalChatTop.SetAlpha(1f);
						this.closePopup = null;
					}
				}
			};
			this.FilterString(roomName, onSuccess);
		}

		

		/// <summary>
		/// onSuccess runs for any result other than BLACK or ERROR, so a filter error blocks the
		/// text in the same way as a blocked word.
		/// </summary>
		private void FilterString(string str, Action onSuccess) {
			KeywordFilter.FilterText(str, delegate(QuaviNex.KeywordFilter.Result result) {
				switch (result) {
				case QuaviNex.KeywordFilter.Result.BLACK:
				case QuaviNex.KeywordFilter.Result.ERROR:
					GeneralPopupView.InitData data = new GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。", null, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
					break;
				default:
					onSuccess();
					break;
				}
			});
		}

		

		/// <summary>
		/// A non-empty server message is shown first, and ResetRoomMember runs after OK. A failed
		/// request shows the error popup and leaves closePopup in place.
		/// </summary>
		private void AddRoomUserOnCreate(int roomId, List<int> userIdList) {
			ChatApi.AddRoomUser(roomId, userIdList.ToArray(), delegate(CommonRes res) {
				if (string.IsNullOrEmpty(res.message)) {
					this.ResetRoomMember(roomId);
				} else {
					GeneralPopupView.InitData data = new GeneralPopupView.InitData(res.message, delegate {
						this.ResetRoomMember(roomId);
					}, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
				}
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
		}

		

		/// <summary>
		/// Hides the pending popup and restores the top popup's alpha; the room id does not change
		/// what it does.
		/// </summary>
		private void ResetRoomMember(int roomId) {
			if (this.closePopup != null) {
				this.controller.OnHidePopup(this.closePopup, null, null);
				this.normalChatTop.SetAlpha(1f);
				this.closePopup = null;
			}
		}

		

		/// <summary>
		/// Messages arrive through OnGetMessageList; once the room is entered, the title and master
		/// flag are set. The message list is cleared straight after the enter request is issued.
		/// </summary>
		public void OnOpenGroupChat(int roomId) {
			this.chat.EnterRoom(roomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
					this.normalChatTop.SetGroupNameText(r.roomName);
					this.normalChatTop.OpenGroupChat(r.masterUserId == this.userModel.UserId);
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
			this.normalChatTop.ClearGroupChatMessageList();
		}

		

		/// <summary>
		/// roomId must already be a key in directMemberDic, because its name is read inside the
		/// enter callback.
		/// </summary>
		public void OnOpenDirectChat(int roomId) {
			this.chat.EnterRoom(roomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
					this.normalChatTop.SetDirectNameText(this.directMemberDic[roomId].name);
					this.normalChatTop.OpenDirectChat();
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
			this.normalChatTop.ClearDirectChatMessageList();
		}

		

		/// <summary>
		/// Works only inside a room. The user must be in inRoomChatUserInfoList, since the name is
		/// read from the match. The user is removed only after the question popup is confirmed.
		/// </summary>
		public void OnDeleteMember(PopupView groupMember, int userId) {
			this.closePopup = groupMember;
			if (this.chat.EnteredRoomId > 0) {
				int enteredRoomId = this.chat.EnteredRoomId;
				string memberName = (from x in this.inRoomChatUserInfoList
				where x.userId == userId
				select x).FirstOrDefault<ChatUserInfo>().name;
				string title = this.chat.RoomMap[enteredRoomId].RoomData.roomName;
				GeneralPopupView.InitData data = new GeneralPopupView.InitData(string.Concat(new string[]{
					"將",
					memberName,
					"從",
					title,
					"\n刪除。\n確定嗎？"
				}), delegate {
					this.RemoveRoomUser(enteredRoomId, userId, memberName);
				}, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
			}
		}

		

		/// <summary>
		/// On success ResetRoomMember hides the member popup stored in closePopup; errors go to the
		/// error popup.
		/// </summary>
		private void RemoveRoomUser(int roomId, int userId, string memberName) {
			ChatApi.RemoveRoomUser(roomId, userId, delegate(CommonRes res) {
				this.ResetRoomMember(roomId);
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
		}

		

		/// <summary>
		/// Does nothing for rooms that RoomMap does not know. A master removes the room, which
		/// dissolves it; others leave it. LoadStarted stays shown until OnLeaveGroupRoom calls
		/// LoadFinished.
		/// </summary>
		public void OnLeaveGroupChat(int roomId) {
			if (this.chat.RoomMap == null || !this.chat.RoomMap.ContainsKey(roomId)) {
				return;
			}
			ChatRoom groupRoom = this.chat.RoomMap[roomId].RoomData;
			bool isMaster = groupRoom.masterUserId == this.userModel.UserId;
			GeneralPopupView.InitData data = new GeneralPopupView.InitData((groupRoom.masterUserId == this.userModel.UserId) ? ("當聊天室主人退出此聊天室時，\n此聊天室將解散。\n確定嗎？") : ("從" + groupRoom.roomName + "退出。\n確定嗎？"), delegate {
				if (isMaster) {
					this.chat.RemoveRoom(roomId, new Action<ChatRoom>(this.OnLeaveGroupRoom), null);
				} else {
					this.chat.LeaveRoom(roomId, new Action<ChatRoom>(this.OnLeaveGroupRoom), null);
				}
				this.normalChatTop.LoadStarted();
			}, null);
			this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
		}

		

		/// <summary>
		/// Direct rooms are always removed rather than left, and the partner name must be in
		/// directMemberDic.
		/// </summary>
		public void OnLeaveDirectChat(int roomId) {
			string directName = this.directMemberDic[roomId].name;
			GeneralPopupView.InitData data = new GeneralPopupView.InitData("要刪除與" + directName + "的\n個人聊天室嗎？", delegate {
				this.chat.RemoveRoom(roomId, new Action<ChatRoom>(this.OnLeaveDirectRoom), null);
				this.normalChatTop.LoadStarted();
			}, null);
			this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
		}

		

		/// <summary>
		/// With selected users, they are added first and any server message is shown before
		/// continuing. With an empty list, the room is opened at once.
		/// </summary>
		public void OnCreateRoomGroupChat(ChatRoom room, List<int> userIdList) {
			if (userIdList.Count > 0) {
				ChatApi.AddRoomUser(room.roomId, userIdList.ToArray(), delegate(CommonRes res) {
					if (string.IsNullOrEmpty(res.message)) {
						this.SetOnCreateRoomGroupChat(room);
					} else {
						GeneralPopupView.InitData data = new GeneralPopupView.InitData(res.message, delegate {
							this.SetOnCreateRoomGroupChat(room);
						}, null);
						this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
					}
				}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
				return;
			}
			this.SetOnCreateRoomGroupChat(room);
		}

		

		/// <summary>
		/// Enters the new room, then re-reads the room list so the new group appears in
		/// roomGroupList.
		/// </summary>
		private void SetOnCreateRoomGroupChat(ChatRoom room) {
			this.chat.EnterRoom(room.roomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
					this.normalChatTop.SetGroupNameText(r.roomName);
					this.normalChatTop.OpenGroupChat(r.masterUserId == this.userModel.UserId);
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
			this.normalChatTop.ClearGroupChatMessageList();
			this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetGroupRoomList), null);
			this.normalChatTop.ClearRoomList();
		}

		

		/// <summary>
		/// Records the guild room, rebuilds directMemberDic from the server's direct-room list, and
		/// starts the coroutine that opens the chat with directUserId. If no guild room exists,
		/// guildRoomId keeps its previous value.
		/// </summary>
		public void OnGetRoomListCreateDirectChat(List<ChatRoom> roomList, int directUserId, string directUserName) {
			this.roomGuild = (from x in roomList
			where x.roomType == (int)ChatRoomType.Guild
			select x).FirstOrDefault<ChatRoom>();
			this.directMemberDic.Clear();
			ChatApi.GetRoomListToDirectChat(delegate(GetRoomListToDirectChatRes x) {
				// Dictionary.Add throws if the response repeats a room id. A null member leaves
				// its entry pending for the WaitWhile in the coroutine.
				for (int i = 0; i < x.rooms.Length; i++) {
					this.directMemberDic.Add(x.rooms[i].roomId, null);
					ChatUserInfo item = x.rooms[i].member;
					this.directMemberDic[x.rooms[i].roomId] = item;
				}
				base.StartCoroutine(this.SetRoomMemberListCreateDirectChatAsync(roomList, directUserId, directUserName));
				if (this.roomGuild == null) {
					return;
				}
				this.guildRoomId = this.roomGuild.roomId;
			}, null);
		}

		

		/// <summary>
		/// Fills a pending entry with the first member who is not the own user, or null if no such
		/// member exists.
		/// </summary>
		public void OnGetDirectChatRoomMemberList(int roomId, List<ChatUserInfo> memberList) {
			this.directMemberDic[roomId] = (from x in memberList
			where x.userId != this.userModel.UserId
			select x).FirstOrDefault<ChatUserInfo>();
		}

		

		/// <summary>
		/// Shows the direct view, waits until every partner is known, and then enters an existing
		/// room with directUserId. Failing that, it asks the server for a contact room and joins it
		/// if roomId is above zero, or creates a room named "_" plus the id, so user 123 gives
		/// "_123".
		/// </summary>
		private IEnumerator SetRoomMemberListCreateDirectChatAsync(List<ChatRoom> roomList, int directUserId, string directUserName) {
			this.normalChatTop.OpenDirectChat();
			yield return new WaitWhile(() => this.directMemberDic.ContainsValue(null));
			this.normalChatTop.SetGuildRoom(this.roomGuild);
			bool existDirect = this.directMemberDic.Any((KeyValuePair<int, ChatUserInfo> x) => x.Value.userId == directUserId);
			if (existDirect) {
				// The room found through directMemberDic must also be in roomList, because its
				// roomId is read from the match.
				int enterRoomId = this.directMemberDic.FirstOrDefault((KeyValuePair<int, ChatUserInfo> y) => y.Value.userId == directUserId).Key;
				this.chat.EnterRoom((from x in roomList
				where x.roomId == enterRoomId
				select x).FirstOrDefault<ChatRoom>().roomId, delegate(ChatRoom r) {
					this.OnEnterRoom(r, delegate {
						// Polling starts only once the room is entered on this direct-start path.
						this.newMessagePollingCor = this.NewMessagePolling();
						base.StartCoroutine(this.newMessagePollingCor);
						this.normalChatTop.SetDirectNameText(directUserName);
						this.normalChatTop.LoadFinished();
					});
				}, new Action<int, List<Message>>(this.OnGetMessageList));
			} else {
				ChatApi.GetDirectRoomContact(directUserId, delegate(GetDirectRoomContactRes res) {
					if (res.roomId > 0) {
						this.chat.JoinRoom(res.roomId, delegate(ChatRoom r) {
							this.OnCreateRoomDirectChat(r, directUserId, directUserName);
						}, null);
					} else {
						this.chat.CreateRoom("_" + directUserId.ToString(), delegate(ChatRoom r) {
							this.OnCreateRoomDirectChat(r, directUserId, directUserName);
						}, 0, null);
					}
				}, null);
			}
			yield break;
		}

		

		/// <summary>
		/// Adds the partner to the joined or created room; a non-empty server message is shown
		/// before continuing.
		/// </summary>
		public void OnCreateRoomDirectChat(ChatRoom room, int directUserId, string directUserName) {
			ChatApi.AddRoomUser(room.roomId, new int[] {
				directUserId
			}, delegate(CommonRes res) {
				if (string.IsNullOrEmpty(res.message)) {
					this.SetOnCreateRoomDirectChat(room, directUserName);
				} else {
					GeneralPopupView.InitData data = new GeneralPopupView.InitData(res.message, delegate {
						this.SetOnCreateRoomDirectChat(room, directUserName);
					}, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
				}
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
		}

		

		/// <summary>
		/// Adds a pending null entry first, so the coroutine waits until
		/// OnGetDirectChatRoomMemberList fills it. Add throws if the room id is already a key.
		/// </summary>
		private void SetOnCreateRoomDirectChat(ChatRoom room, string directUserName) {
			this.directMemberDic.Add(room.roomId, null);
			this.chat.GetRoomMemberList(room.roomId, new Action<int, List<ChatUserInfo>>(this.OnGetDirectChatRoomMemberList), null);
			base.StartCoroutine(this.AddRoomMemberListCreateDirectChatAsync(room, directUserName));
		}

		

		/// <summary>
		/// Enters the room only after all partners are known, then starts polling and finishes
		/// loading.
		/// </summary>
		private IEnumerator AddRoomMemberListCreateDirectChatAsync(ChatRoom room, string directUserName) {
			yield return new WaitWhile(() => this.directMemberDic.ContainsValue(null));
			this.chat.EnterRoom(room.roomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
					this.newMessagePollingCor = this.NewMessagePolling();
					base.StartCoroutine(this.newMessagePollingCor);
					this.normalChatTop.SetDirectNameText(directUserName);
					this.normalChatTop.LoadFinished();
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
			yield break;
		}

		

		/// <summary>
		/// Records the guild room and starts SetInitAsync, which selects tab 0 and starts polling
		/// whether or not a guild room exists. Only when one exists is its id stored and the room
		/// entered.
		/// </summary>
		public void OnGetInitRoomList(List<ChatRoom> roomList) {
			this.roomGuild = (from x in roomList
			where x.roomType == (int)ChatRoomType.Guild
			select x).FirstOrDefault<ChatRoom>();
			base.StartCoroutine(this.SetInitAsync());
			if (this.roomGuild == null) {
				return;
			}
			this.guildRoomId = this.roomGuild.roomId;
			this.chat.EnterRoom(this.guildRoomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
		}

		

		/// <summary>
		/// Waits for SetChatPopup to assign normalChatTop. SetGuildRoom may receive null when there
		/// is no guild.
		/// </summary>
		private IEnumerator SetInitAsync() {
			yield return new WaitWhile(() => this.normalChatTop == null);
			this.normalChatTop.SetGuildRoom(this.roomGuild);
			this.normalChatTop.TabInit(0);
			this.newMessagePollingCor = this.NewMessagePolling();
			base.StartCoroutine(this.newMessagePollingCor);
			this.normalChatTop.LoadFinished();
			yield break;
		}

		

		/// <summary>
		/// Same guild lookup as OnGetInitRoomList, without resetting the tab or starting a poll.
		/// </summary>
		public void OnGetGuildRoom(List<ChatRoom> roomList) {
			this.roomGuild = (from x in roomList
			where x.roomType == (int)ChatRoomType.Guild
			select x).FirstOrDefault<ChatRoom>();
			base.StartCoroutine(this.SetGuildRoomAsync());
			if (this.roomGuild == null) {
				return;
			}
			this.guildRoomId = this.roomGuild.roomId;
			this.chat.EnterRoom(this.guildRoomId, delegate(ChatRoom r) {
				this.OnEnterRoom(r, delegate {
				});
			}, new Action<int, List<Message>>(this.OnGetMessageList));
		}

		

		private IEnumerator SetGuildRoomAsync() {
			yield return new WaitWhile(() => this.normalChatTop == null);
			this.normalChatTop.SetGuildRoom(this.roomGuild);
			this.normalChatTop.LoadFinished();
			yield break;
		}

		

		/// <summary>
		/// Keeps group rooms, newest first, and renders them. New-message entries whose
		/// lastMessageId is already recorded are dropped; for example, new ids 10 and 11 with 10
		/// recorded leave only 11.
		/// </summary>
		public void OnGetGroupRoomList(List<ChatRoom> roomList) {
			this.roomGroupList = (from x in roomList
			where x.roomType == (int)ChatRoomType.Group
			select x into x
			orderby x.updatedTime descending
			select x).ToList<ChatRoom>();
			base.StartCoroutine(this.SetGroupRoomAsync(this.roomGroupList, null));
			ChatApi.GetNewMessage(delegate(GetNewMessageRes res) {
				if (this.normalChatTop != null) {
					this.normalChatTop.SetNewMessageList(from x in res.newMessageList
					where !(from y in this.openedMessageList
					where y.lastMessageId == x.lastMessageId
					select y).Any<NewMessageList>()
					select x);
				}
			}, null, false);
		}

		

		/// <summary>
		/// Same as OnGetGroupRoomList, but it also passes the label to rewrite after a rename.
		/// </summary>
		public void OnGetGroupRoomListChangeName(List<ChatRoom> roomList, Text groupNameText) {
			this.roomGroupList = (from x in roomList
			where x.roomType == (int)ChatRoomType.Group
			select x into x
			orderby x.updatedTime descending
			select x).ToList<ChatRoom>();
			base.StartCoroutine(this.SetGroupRoomAsync(this.roomGroupList, groupNameText));
			ChatApi.GetNewMessage(delegate(GetNewMessageRes res) {
				if (this.normalChatTop != null) {
					this.normalChatTop.SetNewMessageList(from x in res.newMessageList
					where !(from y in this.openedMessageList
					where y.lastMessageId == x.lastMessageId
					select y).Any<NewMessageList>()
					select x);
				}
			}, null, false);
		}

		

		/// <summary>
		/// Renders the roomGroupList field and the entered room's title. When groupNameText is
		/// given, the entered room must be in that list, because its name is read directly.
		/// LoadFinished waits for the latest-message model.
		/// </summary>
		private IEnumerator SetGroupRoomAsync(List<ChatRoom> roomList, Text groupNameText = null) {
			yield return new WaitWhile(() => this.normalChatTop == null);
			this.normalChatTop.SetGroupRoomList(this.roomGroupList);
			ChatRoom currentRoom = (from x in this.roomGroupList
			where x.roomId == this.chat.EnteredRoomId
			select x).FirstOrDefault<ChatRoom>();
			if (currentRoom != null) {
				this.normalChatTop.SetGroupNameText(currentRoom.roomName);
			}
			if (groupNameText != null) {
				groupNameText.text = currentRoom.roomName;
			}
			AriesSingleton<ChatRoomLatestMessageListModelRepository>.Instance.GetModel(delegate(ChatRoomLatestMessageListModel data) {
				this.normalChatTop.SetLatestMessageList(data);
				this.normalChatTop.LoadFinished();
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
			yield break;
		}

		

		/// <summary>
		/// The rooms passed in are not read; the direct list comes from GetRoomListToDirectChat,
		/// rebuilt in the same way as in OnGetRoomListCreateDirectChat.
		/// </summary>
		public void OnGetDirectRoomList(List<ChatRoom> roomList) {
			this.directMemberDic.Clear();
			ChatApi.GetRoomListToDirectChat(delegate(GetRoomListToDirectChatRes x) {
				for (int i = 0; i < x.rooms.Length; i++) {
					this.directMemberDic.Add(x.rooms[i].roomId, null);
					ChatUserInfo item = x.rooms[i].member;
					this.directMemberDic[x.rooms[i].roomId] = item;
				}
				base.StartCoroutine(this.SetDirectRoomAsync());
			}, null);
		}

		

		/// <summary>
		/// Hands over the partner map and a delegate, so card sprites load as coroutines on this
		/// component.
		/// </summary>
		private IEnumerator SetDirectRoomAsync() {
			yield return new WaitWhile(() => this.normalChatTop == null);
			this.normalChatTop.SetDirectRoomList(this.directMemberDic, this.cardMstModelList, delegate(CardMstModel mst, Action<Sprite> act) {
				base.StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(mst, act));
			});
			ChatApi.GetNewMessage(delegate(GetNewMessageRes res) {
				if (this.normalChatTop != null) {
					this.normalChatTop.SetNewMessageList(from x in res.newMessageList
					where !(from y in this.openedMessageList
					where y.lastMessageId == x.lastMessageId
					select y).Any<NewMessageList>()
					select x);
				}
			}, null, false);
			AriesSingleton<ChatRoomLatestMessageListModelRepository>.Instance.GetModel(delegate(ChatRoomLatestMessageListModel data) {
				this.normalChatTop.SetLatestMessageList(data);
				this.normalChatTop.LoadFinished();
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
			yield break;
		}

		

		/// <summary>
		/// Sends one request, waits GetNewMessageApiIntervalSec, and then starts a fresh instance
		/// and stores it. The chain continues whatever the response is, until StopNewMessagePolling
		/// stops the stored instance.
		/// </summary>
		private IEnumerator NewMessagePolling() {
			ChatApi.GetNewMessageWithoutError(delegate(GetNewMessageRes res) {
				if (this.normalChatTop != null) {
					this.normalChatTop.SetNewMessageList(from x in res.newMessageList
					where !(from y in this.openedMessageList
					where y.lastMessageId == x.lastMessageId
					select y).Any<NewMessageList>()
					select x);
				}
			});
			Debug.Log("newMessagePollingCor");
			yield return new WaitForSeconds(LoadedConfig.GetNewMessageApiIntervalSec);
			this.newMessagePollingCor = this.NewMessagePolling();
			base.StartCoroutine(this.newMessagePollingCor);
			yield break;
		}

		

		public void OnJoinRoom(ChatRoom room) {
		}

		

		/// <summary>
		/// Hides any pending popup before the caller's view update runs.
		/// </summary>
		public void OnEnterRoom(ChatRoom room, Action callback) {
			if (this.closePopup != null) {
				this.controller.OnHidePopup(this.closePopup, null, null);
				this.normalChatTop.SetAlpha(1f);
				this.closePopup = null;
			}
			callback();
		}

		

		/// <summary>
		/// Hides the API mask and cancels the 3-second fallback, then ignores rooms that are not
		/// joined. Messages are sorted oldest first and sent to the view for the room's type.
		/// </summary>
		public void OnGetMessageList(int roomId, List<Message> messageList) {
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
			if (this.hideMaskOnErrorCoroutine != null) {
				base.StopCoroutine(this.hideMaskOnErrorCoroutine);
				this.hideMaskOnErrorCoroutine = null;
			}
			if (this.chat.RoomMap == null || !this.chat.RoomMap.ContainsKey(roomId) || this.chat.RoomMap[roomId].ReflectorRoom == null || !this.chat.RoomMap[roomId].ReflectorRoom.HasJoinedRoom) {
				return;
			}
			ChatRoomType roomType = (ChatRoomType)this.chat.RoomMap[roomId].RoomData.roomType;
			IEnumerable<Message> enumberable = from x in messageList
			orderby x.createdTime
			select x;
			// && binds tighter than ||. An entry is recorded when the room has none yet, or when
			// its latest entry's id differs from the newest message. For example, a stored 40 and
			// a newest 42 append 42, while 40 and 40 append nothing.
			if (this.openedMessageList.Any((NewMessageList x) => x.roomId == roomId) && enumberable.Count<Message>() > 0 && this.openedMessageList.LastOrDefault((NewMessageList x) => x.roomId == roomId).lastMessageId != enumberable.Last<Message>().messageId || !this.openedMessageList.Any((NewMessageList x) => x.roomId == roomId)) {
				NewMessageList item = new NewMessageList();
				item.roomId = roomId;
				item.roomType = (int)roomType;
				// An empty message list records nothing. Entries are appended rather than
				// replaced, and LastOrDefault above reads the most recent one.
				if (enumberable.Count<Message>() > 0) {
					item.lastMessageId = enumberable.Last<Message>().messageId;
					this.openedMessageList.Add(item);
					ChatNewMessageValue value = new ChatNewMessageValue(this.openedMessageList);
					AriesSingleton<Kvs>.Instance.SetData(value);
				}
			}
			switch (roomType) {
			case ChatRoomType.Guild:
				this.normalChatTop.SetGuildChatMessageList(enumberable);
				break;
			case ChatRoomType.Group:
				this.normalChatTop.SetGroupChatMessageList(enumberable);
				break;
			case ChatRoomType.Direct:
				this.normalChatTop.SetDirectChatMessageList(enumberable);
				break;
			}
		}

		

		/// <summary>
		/// Ignores text that is blank after trimming, and ignores sends outside a room. The mask is
		/// hidden when the room's message list comes back, or after 3 seconds at most.
		/// </summary>
		public void OnSendMessage(string message, MessageType messageType) {
			message = message.Trim();
			if (string.IsNullOrEmpty(message) || this.chat.EnteredRoomId <= 0) {
				return;
			}
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
			this.hideMaskOnErrorCoroutine = base.StartCoroutine(this.HideMaskOnError());
			this.chat.SendTextMessageToReflector(this.chat.EnteredRoomId, message, (int)messageType);
		}

		

		private IEnumerator HideMaskOnError() {
			yield return new WaitForSeconds(3f);
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
			yield break;
		}

		

		/// <summary>
		/// Exits the current room without waiting. A Guild tab re-enters the guild room and calls
		/// actExitRoom after entering. A Group or Direct tab reloads its list. Any other type, or
		/// Guild with no known guild room, calls actExitRoom directly.
		/// </summary>
		public void OnExitToNextTab(ChatRoomType roomType, Action actExitRoom) {
			if (this.chat.EnteredRoomId > 0) {
				this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
				});
			}
			if (roomType == ChatRoomType.Guild && this.guildRoomId > 0) {
				this.chat.EnterRoom(this.guildRoomId, delegate(ChatRoom guildRoom) {
					this.OnEnterRoom(guildRoom, delegate {
						actExitRoom();
					});
				}, new Action<int, List<Message>>(this.OnGetMessageList));
				return;
			}
			if (roomType == ChatRoomType.Group) {
				this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetGroupRoomList), null);
				this.normalChatTop.ClearRoomList();
				actExitRoom();
				return;
			}
			if (roomType == ChatRoomType.Direct) {
				this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetDirectRoomList), null);
				this.normalChatTop.ClearRoomList();
				actExitRoom();
				return;
			}
			actExitRoom();
		}

		

		public void OnExitGroupChat() {
			if (this.chat.EnteredRoomId > 0) {
				this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
				});
			}
			this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetGroupRoomList), null);
			this.normalChatTop.ClearRoomList();
		}

		

		/// <summary>
		/// After confirmation, the room is left inside the exit callback; the group view closes as
		/// soon as the exit is requested.
		/// </summary>
		public void OnExitLeaveGroupChat() {
			if (this.chat.EnteredRoomId > 0) {
				ChatRoom groupRoom = this.chat.RoomMap[this.chat.EnteredRoomId].RoomData;
				string title = groupRoom.roomName;
				GeneralPopupView.InitData data = new GeneralPopupView.InitData("將從" + title + "退出。\n確定嗎？", delegate {
					this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
						this.chat.LeaveRoom(r.roomId, new Action<ChatRoom>(this.OnLeaveGroupRoom), null);
					});
					this.normalChatTop.ExitedCloseGroupChat();
				}, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
			}
		}

		

		/// <summary>
		/// The master variant removes the room instead of leaving it, which dissolves the group.
		/// </summary>
		public void OnExitRemoveGroupChat() {
			if (this.chat.EnteredRoomId > 0) {
				GeneralPopupView.InitData data = new GeneralPopupView.InitData("當聊天室主人退出此聊天室時，\n此聊天室將解散。\n確定嗎？", delegate {
					this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
						this.chat.RemoveRoom(r.roomId, new Action<ChatRoom>(this.OnLeaveGroupRoom), null);
					});
					this.normalChatTop.ExitedCloseGroupChat();
				}, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
			}
		}

		

		public void OnExitDirectChat() {
			if (this.chat.EnteredRoomId > 0) {
				this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
				});
			}
			this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetDirectRoomList), null);
			this.normalChatTop.ClearRoomList();
		}

		

		/// <summary>
		/// The entered room must be in directMemberDic. The removal happens inside the exit
		/// callback, and loading stays shown until OnLeaveDirectRoom.
		/// </summary>
		public void OnExitRemoveDirectChat() {
			if (this.chat.EnteredRoomId > 0) {
				string directName = this.directMemberDic[this.chat.EnteredRoomId].name;
				GeneralPopupView.InitData data = new GeneralPopupView.InitData("要退出與" + directName + "\n的個人聊天室嗎？", delegate {
					this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
						this.chat.RemoveRoom(r.roomId, new Action<ChatRoom>(this.OnLeaveDirectRoom), null);
					});
					this.normalChatTop.ExitedCloseDirectChat();
					this.normalChatTop.LoadStarted();
				}, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", data, null);
			}
		}

		

		/// <summary>
		/// Does nothing while a member list is loading. For the group setting: inside a room the
		/// members are loaded first; outside one, a new group needs the joined-group count below
		/// MaxChatJoinRoomNum and the count of groups the user owns below MaxChatCreateRoomNum.
		/// </summary>
		public void OnShowChatPopup(string pagePopupName, string roomName, Text roomNameText = null) {
			if (this.isPreparePopup) {
				return;
			}
			if (pagePopupName == "GroupChatSettingPopup") {
				if (this.chat.EnteredRoomId > 0) {
					this.isPreparePopup = true;
					this.chat.GetRoomMemberList(this.chat.EnteredRoomId, new Action<int, List<ChatUserInfo>>(this.OnGetGroupChatSetting), null);
					return;
				}
				if (this.roomGroupList.Count >= LoadedConfig.MaxChatJoinRoomNum) {
					GeneralPopupView.InitData data = new GeneralPopupView.InitData(string.Format("由於最多只能加入50個聊天室群組，{0}無法再建立新的聊天室群組。", Environment.NewLine, Environment.NewLine), null, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
					return;
				}
				if (this.roomGroupList.Where((ChatRoom x) => x.masterUserId == this.userModel.UserId).Count<ChatRoom>() >= LoadedConfig.MaxChatCreateRoomNum) {
					GeneralPopupView.InitData createLimitPopupData = new GeneralPopupView.InitData(string.Format("自己為聊天室主人的聊天室群組，{0}最多僅能建立5個。", Environment.NewLine), null, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", createLimitPopupData, null);
					return;
				}
				this.ShowGroupChatSetting(-1, null);
				return;
			} else if (pagePopupName == "GroupMemberListPopup") {
				this.isPreparePopup = true;
				this.chat.GetRoomMemberList(this.chat.EnteredRoomId, new Action<int, List<ChatUserInfo>>(this.OnGetGroupMemberList), null);
				return;
			} else if (pagePopupName == "GroupNameInputPopup") {
				GroupNameInputData groupNameInputData = new GroupNameInputData {
					roomName = roomName,
					description = "請輸入變更後的群組名稱。",
					groupNameText = roomNameText
				};
				this.controller.OnShowPopup<GroupNameInputData>(pagePopupName, groupNameInputData, null);
				return;
			} else {
				this.controller.OnShowPopup(pagePopupName, null);
				return;
			}
		}

		

		/// <summary>
		/// The badge stays on when any last new message id is missing from the stored list; with no
		/// stored data it is turned off. Inside a room, the reflector closes and the popup hides
		/// only in the exit callback, and only if chatTop is non-null.
		/// </summary>
		public void OnHideNormalChatPopup(IEnumerable<NewMessageList> lastNewMessageList, PopupView chatTop) {
			if (lastNewMessageList != null) {
				bool isAllRead = true;
				ChatNewMessageValue dataSync = AriesSingleton<Kvs>.Instance.GetDataSync<ChatNewMessageValue>();
				if (dataSync != null) {
					isAllRead = lastNewMessageList.All((NewMessageList x) => dataSync.openedMessageList.Exists((NewMessageList y) => x.lastMessageId == y.lastMessageId));
				}
				RenvaNix.Core.Common.SingletonMonoBehaviour<FooterCanvas>.Instance.SetChatBadgeActive(!isAllRead);
			}
			if (this.chat.EnteredRoomId > 0) {
				this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
					if (chatTop != null) {
						RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
						this.controller.OnHidePopup(chatTop, null, null);
					}
				});
				return;
			}
			RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
			this.controller.OnHidePopup(chatTop, null, null);
		}

		

		/// <summary>
		/// Closes the reflector and hides both the given popup and the chat top, after leaving the
		/// current room if one is entered.
		/// </summary>
		public void OnCloseWholePopup(PopupView popupView) {
			if (this.chat.EnteredRoomId > 0) {
				this.chat.ExitRoom(this.chat.EnteredRoomId, delegate(ChatRoom r) {
					RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
					this.controller.OnHidePopup(popupView, null, null);
					this.controller.OnHidePopup(this.normalChatTop, null, null);
				});
				return;
			}
			RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
			this.controller.OnHidePopup(popupView, null, null);
			this.controller.OnHidePopup(this.normalChatTop, null, null);
		}

		

		/// <summary>
		/// Restores the top popup that a sub-popup hid with alpha 0.
		/// </summary>
		public void OnHideSubPopup(PopupView popupView) {
			this.controller.OnHidePopup(popupView, null, null);
			this.normalChatTop.SetAlpha(1f);
		}

		

		/// <summary>
		/// Loads the target's profile first, so the profile scene starts with the data it needs.
		/// </summary>
		public void OnPressCharacter(int targetUserId) {
			ProfileApi.GetAliceTargetProfileData(targetUserId, delegate(GetAliceProfileDataRes res) {
				ProfileTopController.InitialData profileTopInitialData = new ProfileTopController.InitialData {
					aliceProfileDataRes = res
				};
				this.controller.OnTransitionSceneStart<ProfileTopController>(AppDefine.SceneType.ProfileTop.ToString(), profileTopInitialData, null, 0.3f);
			}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
		}

		

		public void OnExitRoom(ChatRoom room, Action callback) {
			callback();
		}

		

		/// <summary>
		/// The message depends on whether the own user was the master. OK re-reads the group list,
		/// and loading stops at once.
		/// </summary>
		public void OnLeaveGroupRoom(ChatRoom room) {
			GeneralPopupView.InitData data = new GeneralPopupView.InitData((room.masterUserId == this.userModel.UserId) ? (room.roomName + "已解散。已退出") : (room.roomName + "。"), new Action(this.SetOnLeaveGroupRoom), null);
			this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
			this.normalChatTop.LoadFinished();
		}

		

		/// <summary>
		/// Reads the partner name before the list is rebuilt, so the entry must still be in
		/// directMemberDic.
		/// </summary>
		public void OnLeaveDirectRoom(ChatRoom room) {
			string directName = this.directMemberDic[room.roomId].name;
			GeneralPopupView.InitData data = new GeneralPopupView.InitData("已退出與" + directName + "\n的個人聊天室。", new Action(this.SetOnLeaveDirectRoom), null);
			this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
			this.normalChatTop.LoadFinished();
		}

		

		private void SetOnLeaveGroupRoom() {
			this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetGroupRoomList), null);
			this.normalChatTop.ClearRoomList();
		}

		

		private void SetOnLeaveDirectRoom() {
			this.chat.GetRoomList(new Action<List<ChatRoom>>(this.OnGetDirectRoomList), null);
			this.normalChatTop.ClearRoomList();
		}

		

		/// <summary>
		/// Stores the members for OnDeleteMember before showing the setting popup.
		/// </summary>
		public void OnGetGroupChatSetting(int roomId, List<ChatUserInfo> memberList) {
			this.inRoomChatUserInfoList = memberList;
			this.ShowGroupChatSetting(roomId, memberList);
		}

		

		/// <summary>
		/// With the default -1, RoomMap has no entry, so the popup is set up for a new group with
		/// an empty name and master rights. Friends already in the room are dropped, and the member
		/// count excludes the own user. isPreparePopup is cleared on both success and failure.
		/// </summary>
		private void ShowGroupChatSetting(int roomId = -1, List<ChatUserInfo> memberList = null) {
			ChatRoom currentRoom = null;
			if (this.chat.RoomMap != null && this.chat.RoomMap.ContainsKey(roomId) && this.chat.RoomMap[roomId].ReflectorRoom != null && this.chat.RoomMap[roomId].ReflectorRoom.HasJoinedRoom) {
				currentRoom = this.chat.RoomMap[roomId].RoomData;
			}
			if (memberList == null) {
				memberList = new List<ChatUserInfo>();
			}
			string roomName = (currentRoom != null) ? currentRoom.roomName : string.Empty;
			RelationShipApi.GetRelationDataListAlice(new string[] {
				"FRIEND"
			}, delegate(RelationshipDataRes res) {
				this.relationShipModelList = AriesSingleton<RelationShipModelFactory>.Instance.CreateModelList(res.relationshipDataList).ToList<RelationShipModel>();
				IEnumerable<RelationShipModel> models = from x in this.relationShipModelList
				where !(from y in memberList
				select y.userId).Contains(x.UserId)
				select x;
				bool isMaster = currentRoom == null || currentRoom.masterUserId == this.userModel.UserId;
				GroupChatSettingData initData = new GroupChatSettingData(models, this.cardMstModelList, isMaster, roomName, (from x in memberList
				where x.userId != this.userModel.UserId
				select x).Count<ChatUserInfo>(), LoadedConfig.MaxChatJoinRoomNum, LoadedConfig.MaxChatRoomJoinUserNum, delegate(CardMstModel mst, Action<Sprite> act) {
					base.StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(mst, act));
				});
				this.controller.OnShowPopup<GroupChatSettingData>("GroupChatSettingPopup", initData, null);
				this.normalChatTop.SetAlpha(0f);
				this.isPreparePopup = false;
			}, delegate(IEnumerable<TelvonexResError> errors) {
				this.isPreparePopup = false;
				this.controller.OnShowErrorPopup(errors);
			});
		}

		

		/// <summary>
		/// Stores the members, then shows everyone except the own user; master rights apply when
		/// the room is unknown or is owned by the own user.
		/// </summary>
		public void OnGetGroupMemberList(int roomId, List<ChatUserInfo> memberList) {
			this.inRoomChatUserInfoList = memberList;
			ChatRoom currentRoom = null;
			if (this.chat.RoomMap != null && this.chat.RoomMap.ContainsKey(roomId) && this.chat.RoomMap[roomId].ReflectorRoom != null && this.chat.RoomMap[roomId].ReflectorRoom.HasJoinedRoom) {
				currentRoom = this.chat.RoomMap[roomId].RoomData;
			}
			string roomName = (currentRoom != null) ? currentRoom.roomName : string.Empty;
			IEnumerable<ChatUserInfo> models = from x in memberList
			where x.userId != this.userModel.UserId
			select x;
			bool isMaster = currentRoom == null || currentRoom.masterUserId == this.userModel.UserId;
			GroupMemberListData initData = new GroupMemberListData(models, this.cardMstModelList, isMaster, roomName, LoadedConfig.MaxChatRoomJoinUserNum, delegate(CardMstModel mst, Action<Sprite> act) {
				base.StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(mst, act));
			});
			this.controller.OnShowPopup<GroupMemberListData>("GroupMemberListPopup", initData, null);
			this.normalChatTop.SetAlpha(0f);
			this.isPreparePopup = false;
		}

		

		public void OnInputFieldClicked() {
			this.normalChatTop.OpenContract();
		}

		

		/// <summary>
		/// A message with any reports shows a notice instead of opening the input popup.
		/// </summary>
		public void OnOpenContract(Message message) {
			if (message.reportedCount > 0) {
				GeneralPopupView.InitData data = new GeneralPopupView.InitData("此留言已被檢舉。", null, null);
				this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
				return;
			}
			ChatContractInputData initData = new ChatContractInputData(message);
			this.controller.OnShowPopup<ChatContractInputData>("ChatContractInputPopup", initData, null);
		}

		

		/// <summary>
		/// The report text passes the keyword filter before it is sent; on success a confirmation
		/// is shown and the input popup is closed.
		/// </summary>
		public void OnReportMessage(Message message, string report, PopupView popupView) {
			this.FilterString(report, delegate {
				ChatApi.ReportMessage(message.messageId, message.roomId, report, delegate(Alice.Net.Http.Chat.ReportMessageRes res) {
					GeneralPopupView.InitData data = new GeneralPopupView.InitData("已檢舉" + message.userName + "\n的留言。", null, null);
					this.controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", data, null);
					this.controller.OnHidePopup(popupView, null, null);
				}, new Action<IEnumerable<TelvonexResError>>(this.controller.OnShowErrorPopup));
			});
		}

		

		public void SetSelectedTabPageFromGroupChatSetting(int pageNum) {
			this.normalChatTop.SetSelectedTabPage(pageNum);
		}
	}
}
