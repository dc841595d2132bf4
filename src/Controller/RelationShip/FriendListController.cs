/*
 * Shows a user list chosen by the buttonType given to Initialize, which has to be set before Start
 * because LoadListFromServer switches on it. Start masks the screen and runs LoadList. LoadList
 * requests relationship or recommendation data and waits for a callback to set a completion flag.
 * It then hands the response to FriendListView and starts the transition-in. Row actions (follow,
 * accept, unfollow, remove follower, unblock) each open the common question popup. The API call
 * runs only when that popup's OK callback fires, and the row is updated or removed only if the
 * response reports success. Tapping or pressing a character opens its profile, and pager and sort
 * events are passed on to the view.
 */
namespace Alice.Controller.RelationShip {
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using Alice.Controller.Common;
	using Alice.EventHandler.Common;
	using Alice.EventHandler.Friend;
	using Alice.Model.RelationShip;
	using Alice.Net.Http.RelationShip;
	using Alice.View.RelationShip;
	using Alice.Config;
	using Alice.View.Common.Popup;
	using RenvaNix.Core.Common;
	using Aries.Common;
	using Alice.Net.Http.Profile;
	using Alice.Controller.Profile;
	using Alice.View.Common;
	using Alice.Model.Character;
	using Alice.EventHandler.Character;
	using Aries.Http;
	using Alice.Data.RelationShip;
	using Alice.View.Friend;

	public class FriendListController : BaseController , 
		IPagerEventHandler,
		IRelationShipRegistConfirmPopupButtonEventHandler,
		IRelationShipReleaseConfirmPopupButtonEventHandler,
		IBlockReleaseConfirmPopupButtonEventHandler  ,
		IRelationShipDeleteConfirmPopupButtonEventHandler,
		IRelationShipSortPopupOkButtonEventHandler,
		ITransitionInitialize,
		ICharacterPartsClickEventHandler,
		ICharacterPartsPressEventHandler {

		/// <summary>
		/// Carries only the list type that decides which data is loaded and how row actions update
		/// the view.
		/// </summary>
		public class InitialData : BaseInitialData {
			public RelationShipListButtonType buttonType;
		}

		[SerializeField]
		private FriendListView friendListView;

		RelationShipListButtonType buttonType;
		RelationshipDataRes relationShipDataRes;

		//プロパティ
		protected override bool IsAutoTransition{
			get{ return false; }
		}

		private bool isGetRelationShipDataListFinished;

		/// <summary>
		/// Null, or data of another type, leaves buttonType at its enum default, so the default
		/// list type is what gets loaded.
		/// </summary>
		public override void Initialize(BaseInitialData data){
			InitialData initialData = data as InitialData;
			if(initialData == null){
				return;
			}
			buttonType = initialData.buttonType;
		}

		/// <summary>起動時に呼ばれます.</summary>
		private void Start(){
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			StartCoroutine(LoadList());
		}

		/// <summary>ロード完了後、一覧を生成する</summary>
		private IEnumerator LoadList(){
			
			// The flag is reset before the request so an earlier completed load cannot let the
			// wait below pass at once.
			isGetRelationShipDataListFinished = false;
			LoadListFromServer();
			
			// Resumes only after a success callback has stored relationShipDataRes and set the
			// flag.
			yield return new WaitUntil(()=>isGetRelationShipDataListFinished);
			
			//正しくロードできたならViewにデータを渡し、ロードする
			friendListView.SetData(buttonType, relationShipDataRes);
			// SetUI runs after SetData so the UI is built from the response that was just stored.
			friendListView.SetUI();
			
			// Waits one frame after building the UI before the transition-in animation.
			yield return new WaitForEndOfFrame();
			
			StartTransitionInAnimation ();
		}
		
		/// <summary>サーバからリストを取得する</summary>
		private void LoadListFromServer(){
			// Maps the list type to a request. The follow list asks for FOLLOW and FRIEND. The
			// followed and followed-delete lists ask for FOLLOWED and FRIEND. The block list asks
			// for BLOCK. The recommend list uses its own API.
			switch(buttonType){
				
			case RelationShipListButtonType.RecommendListButton:
				LoadListByRecommend();
				break;
				
			case RelationShipListButtonType.FollowListButton:
				LoadListByRelationship(new string[]{"FOLLOW", "FRIEND"});
				break;
				
			case RelationShipListButtonType.FollowedListButton:
				LoadListByRelationship(new string[]{"FOLLOWED", "FRIEND"});
				break;
			case RelationShipListButtonType.FollowedListDeleteButton:
				LoadListByRelationship(new string[]{"FOLLOWED", "FRIEND"});
				break;
			case RelationShipListButtonType.FriendPassInputButton:
				break;
				
			case RelationShipListButtonType.PlayerIdInputButton:
				break;
				
			case RelationShipListButtonType.BlockListButton:
				LoadListByRelationship(new string[]{"BLOCK"});
				break;
			}
		}
		//各ボタン毎にAPI叩いてデータ取ってくる系
		private void LoadListByRelationship(string[] relationshipList){
			// The success callback both stores the response and sets the completion flag that
			// LoadList is waiting on.
			RelationShipApi.GetRelationDataListAlice(
				relationshipList,
				res => {
					relationShipDataRes = res;
					isGetRelationShipDataListFinished = true;
				},
				null
				);
		}
		
		/// <summary>
		/// Same completion pattern as LoadListByRelationship, but uses the recommendation API.
		/// </summary>
		private void LoadListByRecommend(){
			RelationShipApi.GetRecommendRelationAlice(
				res => {
					relationShipDataRes = res;
					isGetRelationShipDataListFinished = true;
				},
				null
				);
		}
		
		/// <summary>リレーション登録確認OKボタン押下通知</summary>
		public void OnRelationShipRegistConfirmPopupButtonClicked(FriendUserList friendUserList){
			//ステータスによってリレーションの登録か承認で分ける
			switch(friendUserList.GetRelationshipModel().Relationship){
			// None leads to a new follow and Followed leads to accepting the other user's follow.
			// Any other status does nothing.
			case RelationShipStatusEnum.None:
				RegistNewRelationship(friendUserList);
				break;
			case RelationShipStatusEnum.Followed:
				AcceptRelationship(friendUserList);
				break;
			}
		}
		
		private void RegistNewRelationship(FriendUserList friendUserList){
			// On success, the row is replaced using a model built from the returned relationship
			// data. A failure shows the error popup.
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData("要追蹤玩家嗎？", () => {
				RelationShipApi.RegistFriendRelationAlice(
					friendUserList.GetRelationshipModel().UserId,
					res => {
						if(res.success){
							friendListView.UpdateTargetList(friendUserList, AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
						}
					},
					error => { OnShowErrorPopup(error); });
			});
			OnShowPopup(CommonQuestionPopupName, initData);
		}
		
		/// <summary>
		/// Same flow as RegistNewRelationship, but it calls the accept API for a user who already
		/// follows this user.
		/// </summary>
		private void AcceptRelationship(FriendUserList friendUserList){
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData("要追蹤玩家嗎？", () => {
				RelationShipApi.AcceptFriendRelationAlice(
					friendUserList.GetRelationshipModel().UserId,
					res => {
						if(res.success){
							friendListView.UpdateTargetList(friendUserList, AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
						}
					},
					error => { OnShowErrorPopup(error); });
			});
			OnShowPopup(CommonQuestionPopupName, initData);
		}
		
		/// <summary>リレーション解除OKボタン押下通知</summary>
		public void OnRelationShipReleaseConfirmPopupButtonClicked(FriendUserList friendUserList){
			
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData("要解除追蹤嗎？", () => {
				RelationShipApi.SetDeleteRelationAlice(
					friendUserList.GetRelationshipModel().UserId,
					res => {
						if(res.success){
							// After unfollowing, the follow list drops the row. The recommend and
							// followed lists keep the row and refresh its status from the
							// response. Any other list type leaves the view unchanged.
							switch(buttonType){	
							case RelationShipListButtonType.RecommendListButton:
								friendListView.UpdateTargetList(friendUserList, AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
								break;
							case RelationShipListButtonType.FollowListButton:
								friendListView.RemoveTargetList(friendUserList);
								break;
							case RelationShipListButtonType.FollowedListButton:
								friendListView.UpdateTargetList(friendUserList, AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
								break;
							case RelationShipListButtonType.FollowedListDeleteButton:
								friendListView.UpdateTargetList(friendUserList, AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
								break;
							default:
								break;
							}
						}
					},
					null);
			});
			OnShowPopup(CommonQuestionPopupName, initData);
		}

		/// <summary>リレーション削除OKボタン押下通知</summary>
		public void OnRelationShipDeleteConfirmPopupButtonClicked(FriendUserList friendUserList){
			
			// Uses the same delete API as unfollowing, but always removes the row on success.
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData("要刪除追蹤者嗎？", () => {
				RelationShipApi.SetDeleteRelationAlice(
					friendUserList.GetRelationshipModel().UserId,
					res => {
						if(res.success){
							friendListView.RemoveTargetList(friendUserList);
						}
					},
					null);
			});
			OnShowPopup(CommonQuestionPopupName, initData);
		}
		
		/// <summary>解除するかの確認ポップアップのOKを押した時の通知</summary>
		public void OnBlockReleaseConfirmPopupButtonClicked(FriendUserList friendUserList){
			
			// After unblocking, the row is removed from the list.
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData("要解除封鎖嗎？", () => {
				RelationShipApi.SetUnblockRelationAlice(
					friendUserList.GetRelationshipModel().UserId,
					res => {
						if(res.success){
							friendListView.RemoveTargetList(friendUserList);
						}
					},
					null);
			});
			OnShowPopup(CommonQuestionPopupName, initData);
		}
		
		/// <summary>
		/// Press and click do the same thing: they fetch the target profile and open the profile
		/// scene with the response.
		/// </summary>
		public override void OnPressCharacter(CharacterModel characterModel) {
			ProfileApi.GetAliceTargetProfileData(characterModel.UserId,
			                                     res => {
				//遷移処理
				ProfileTopController.InitialData initData = new ProfileTopController.InitialData();
				initData.aliceProfileDataRes = res;
				this.OnTransitionSceneStart<ProfileTopController>(AppDefine.SceneType.ProfileTop.ToString(),
				                                                          initData,
				                                                          null,
				                                                          TransitionTime
				                                                          );
			},
			null);
		}

		public override void OnClickCharacter(CharacterModel characterModel) {
			ProfileApi.GetAliceTargetProfileData( characterModel.UserId,
			                                     res => {
				//遷移処理
				ProfileTopController.InitialData initData = new ProfileTopController.InitialData();
				initData.aliceProfileDataRes = res;
				this.OnTransitionSceneStart<ProfileTopController>(AppDefine.SceneType.ProfileTop.ToString(),
				                                                          initData,
				                                                          null,
				                                                          TransitionTime
				                                                          );
			},
			null);
		}

		public void OnPagerPrevArrowClicked() {
			friendListView.GoToPrevPage();
		}
		
		public void OnPagerNextArrowClicked() {
			friendListView.GoToNextPage();
		}
		
		/// <summary>
		/// Sorts first, then refreshes the scroll view so it shows the new order.
		/// </summary>
		public void OnRelationshipSortPopupOkButtonClicked(){
			friendListView.SortList();
			friendListView.RefreshScrollView();
		}
		
		public void OnSortButtonClicked(){
			//popup表示
			UserSortingPopupParts.InitData initData = new UserSortingPopupParts.InitData(buttonType);
			OnShowPopup("UserSortingPopupParts", initData);
		}
	}
}
