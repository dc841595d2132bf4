/*
 * Runs the add-friend screen and reacts to its buttons and popups through the handler interfaces
 * it implements. The friend pass issue button fetches the number of passes and then opens a popup
 * showing it. The pass and player ID buttons open input popups whose OK handlers check a minimum
 * length, query the relationship API, and send the resulting models to the search-result scene.
 * The recommend button moves to the friend list scene instead. The three share buttons post a
 * message that contains the own user's player ID.
 */
namespace Alice.Controller.RelationShip {

	using System.Collections;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;
	using Alice.Controller.Common;
	using Alice.EventHandler.Friend;
	using Alice.Config;
	using Alice.View.Common;
	using Alice.View.Friend;
	using Alice.Net.Http.RelationShip;
	using Alice.Model.RelationShip;
	using RenvaNix.Core.Common;
	using System.Linq;
	using System.Collections.Generic;
	using Aries.Http;
	using Alice.Data;
	using Alice.Model.User;
	using Aries.Common;
	using Aries.SNS;

	public class FriendAddController : BaseController,
		IFriendRecommendButtonEventHandler,  //recommendButtonクリック時通知先
		IFriendPassIssueEventHandler,
		IFriendPassRegistEventHandler,
		IFriendPassRegistDialogOkButtonEventHandler,
		IFriendSearchPopupEventHandler,
		IFriendSearchOKButtonEventHandler,
		ILineButtonEventHandler,
		ITwitterButtonEventHandler,
		IFacebookButtonEventHandler {
		//定数
		public const int friendPassWordCount = 5;
		/// <summary>
		/// Together with friendPassWordCount, these are the minimum input lengths the two OK
		/// handlers accept. Shorter text is rejected before any request is made. Longer text is not
		/// cut and is passed on as it is.
		/// </summary>
		public const int playerIdWordCount = 9;

		//プロパティ
		protected override bool IsAutoTransition{
			// Start calls StartTransitionInAnimation itself, after the mask is up, to go with this
			// returning false.
			get{ return false; }
		}

		private List<RelationShipModel>	relationshipModelList;
		private int						relationshipNum;
		private int						relationshipMaxNum;

		/// <summary>起動時に呼ばれます.</summary>
		private IEnumerator Start(){

			// Covers the screen with the transition mask before anything else runs.
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			// Waits one frame so the mask is shown before the transition-in animation starts.
			yield return new WaitForEndOfFrame();

			StartTransitionInAnimation();
		}

		/// <summary>
		/// 仲間パス発行数取得
		/// </summary>
		/// <param name="pagePopUpName">Popup name.</param>
		private IEnumerator GetFriendPassNumber(string pagePopUpName){

			// Starts at 0, so the wait below keeps polling each frame until the response callback
			// stores a positive count. For example, a response of 3 ends the wait on the next
			// frame and the popup shows 3.
			int passNumber = 0;
			//画面遷移時に取得
			RelationShipApi.GetFriendPassNumber(
				res=>{ passNumber = res.passNumber ;},
				error=>{ OnShowErrorPopup(error);}
			);

			yield return new WaitWhile(()=>passNumber <= 0);
			ShowFriendPassNumberPopup(pagePopUpName,passNumber);
		}

		/// <summary>
		/// 仲間パス発行数ポップアップ表示
		/// </summary>
		/// <param name="pagePopUpName">Popup name.</param>
		/// <param name="passNum">Pass number.</param>
		private void ShowFriendPassNumberPopup(string pagePopUpName,int passNum){
			FriendPassGeneratePopupParts.InitData data = new FriendPassGeneratePopupParts.InitData(passNum);
			OnShowPopup (pagePopUpName, data);
		}

		/// <summary>
		/// 仲間パス発行ボタン押下時
		/// </summary>
		public void OnFriendPassIssue(string pagePopUpName){
			// Runs as a coroutine because the pass count arrives through an asynchronous callback
			// and has to be awaited.
			StartCoroutine( GetFriendPassNumber(pagePopUpName));
		}

		/// <summary>
		/// 仲間パス受取ボタン押下時
		/// </summary>
		public void OnFriendPassRegist(string pagePopUpName){
			// Opens the pass input popup with an empty field.
			FriendPassInputPopupParts.InitData data = new FriendPassInputPopupParts.InitData(string.Empty);
			OnShowPopup (pagePopUpName, data);
		}

		/// <summary>
		/// 仲間パス受取ポップアップOKボタン押下時
		/// </summary>
		public void OnFriendPassRegistDialogOkButton(FriendPassInputPopupParts friendPassInputPopupParts){

			// Reads the first InputField found under popupList, not a field from the popup parts
			// passed in, so the shown popup must contain that field.
			string inputText = popupList.gameObject.GetComponentInChildren<InputField>().text;
			// Null, empty, or fewer than 5 characters sets an error message in the popup and sends
			// nothing. For example, "1234" stops here and "12345" goes on to the request.
			if(string.IsNullOrEmpty(inputText) || inputText.Length < friendPassWordCount){
				friendPassInputPopupParts.SetErrorMessage("請輸入" + friendPassWordCount.ToString() + "個字的ID");
				return;
			}
			// The text is parsed as an int before being sent.
			RelationShipApi.CheckFriendPassNumber(int.Parse(inputText),
				res=>{
					// On success, each returned record goes through the model factory, and the
					// list, count and limit go to the search-result scene tagged as a pass input.
					OnTransitionFriendListScene(
						RelationShipListButtonType.FriendPassInputButton,
						res.relationshipDataList.Select(record => AriesSingleton<RelationShipModelFactory>.Instance.Create(record)).ToList(),
						res.relationshipNum,
						res.relationshipMaxNum
						);
				},
				error=>{ 
					// Takes the first error entry as a string.
					string errorMessage = error.FirstOrDefault().ToString();
					// Everything up to and including the first ")" is the code prefix, and the
					// rest is the message shown. For example, "(E1)Not found" gives the code
					// "(E1)" and the message "Not found".
					string errorCode = errorMessage.Substring(0,errorMessage.IndexOf(")")+1); 
					errorMessage = errorMessage.Substring(errorMessage.IndexOf(")")+1,errorMessage.Length - errorCode.Length);
					friendPassInputPopupParts.SetErrorMessage(errorMessage); 
				}
			);
		}
	
		/// <summary>
		/// プレイヤーID入力ボタン押下時
		/// </summary>
		public void ShowSearchFriendPopup(string pagePopUpName){
			FriendIdSearchPopupParts.InitData data = new FriendIdSearchPopupParts.InitData(string.Empty);
			OnShowPopup (pagePopUpName, data);
		}

		/// <summary>
		/// プレイヤーID入力画面ボタンOK時
		/// </summary>
		public void OnSearchFriend(FriendIdSearchPopupParts friendIdSearchPopupParts){
			
			// Same pattern as the pass popup, but with the player ID rule of at least 9
			// characters.
			string inputText = popupList.gameObject.GetComponentInChildren<InputField>().text;
			if(string.IsNullOrEmpty(inputText) || inputText.Length < playerIdWordCount){
				friendIdSearchPopupParts.SetErrorMessage("請輸入" + playerIdWordCount.ToString() + "個字的ID");
				return;
			}
			// A failed lookup shows a fixed not-found message in the popup. A success goes to the
			// search-result scene tagged as a player ID input.
			RelationShipApi.GetFindUserDataByPlayerId(int.Parse(inputText),
				res =>{
					OnTransitionFriendListScene(
						RelationShipListButtonType.PlayerIdInputButton,
						res.relationshipDataList.Select(record => AriesSingleton<RelationShipModelFactory>.Instance.Create(record)).ToList(),
						res.relationshipNum,
						res.relationshipMaxNum
					);
				},
				error=>{ friendIdSearchPopupParts.SetErrorMessage("找不到對象玩家，請輸入正確ID");}
			);
		}

		//画面遷移系
		///<summary>FriendSearchResultへ遷移開始</summary>
		///<param name="buttonType">ボタンのタイプ</param>
		///<param name="relationshipModelList">リレーションモデルリスト</param>
		///<param name="relationshipNum">戦友の数</param>
		///<param name="relationshipMaxNum">戦友の上限値</param>
		private void OnTransitionFriendListScene(RelationShipListButtonType buttonType,
		                                         List<RelationShipModel> relationshipModelList,
		                                         int relationshipNum,
		                                         int relationshipMaxNum){
			// Everything the search-result scene needs travels in this InitialData, so the models
			// are built here before the transition.
			FriendSearchResultController.InitialData initialData = new FriendSearchResultController.InitialData();
			initialData.buttonType = buttonType;
			initialData.relationshipModelList = relationshipModelList;
			initialData.relationshipNum = relationshipNum;
			initialData.relationshipMaxNum = relationshipMaxNum;
			this.OnTransitionSceneStart<FriendSearchResultController>(AppDefine.SceneType.FriendSearchResult.ToString(),
			                                                   initialData,
			                                                   null,
			                                                   TransitionTime);
		}
		
		///<summary>おすすめ戦友ボタンクリック時の通知</summary>
		public void OnFriendRecommendButtonClicked(){
			// Calls the parameterless overload, which opens the friend list scene rather than the
			// search-result scene.
			OnTransitionFriendListScene();
		}
		
		///<summary>FriendListへ遷移開始</summary>
		private void OnTransitionFriendListScene(){
			FriendListController.InitialData initialData = new FriendListController.InitialData();
			// This type makes FriendListController load the recommendation list from the server.
			initialData.buttonType = RelationShipListButtonType.RecommendListButton;
			this.OnTransitionSceneStart<FriendListController>(AppDefine.SceneType.FriendList.ToString(),
			                                                   initialData,
			                                                   null,
			                                                   TransitionTime);
		}
		
		/// <summary>Lineを開くためのイベントハンドラ</summary>
		public void OnLineButtonClicked(){
			// All three share handlers use the same text from GetSNSMessage.
			AriesSNS.SendLineMessage(GetSNSMessage());
		}
		
		/// <summary>Twitterを開くためのイベントハンドラ</summary>
		public void OnTwitterButtonClicked(){
			AriesSNS.SendTwitterMessage(GetSNSMessage());
		}
		
		/// <summary>Facebookを開くためのイベントハンドラ</summary>
		public void OnFacebookButtonClicked(){
			AriesSNS.ShareToFacebook(url: "http://daldatra.example/",
			                         shareMessage: GetSNSMessage(),
			                         href: "https://www.facebook.com/");
		}
		
		/// <summary>SNS投稿用Messageを返す</summary>
		private string GetSNSMessage(){
			
			// The message embeds the PlayerId of the user returned by GetOwn, so the own user must
			// already be in the repository.
			UserModel user = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			return "玩家ID：" + user.PlayerId + "　由豪華陣容作者經手　SQUARE ZENVIVEL×Daldatra　最新作品奇幻戰鬥RPG #SINoALICE http://sinoalice.example";
		}
		
	}
}
