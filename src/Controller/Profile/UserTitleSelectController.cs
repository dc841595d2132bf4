/*
 * Lets the current user choose their displayed title. Start fetches the own user data and sends
 * any other requested user id back to the profile top scene. For the own user it loads the title
 * list, builds a UserTitleSelectModel, starts the in-animation and fills the list parts. Picking a
 * title opens a confirm popup; confirming sends SetUserTitle, shows the server message, then
 * rebuilds the model from the titles already held using the user's current title id. Tapping a
 * title shows its master detail popup.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using UnityEngine.UI;
using QuaviNex;
using Alice.Config;
using Alice.ControllerExtension;
using Alice.ControllerExtension.Guild;
using Alice.EventHandler.Common;
using Alice.EventHandler.Guild;
using Alice.EventHandler.Item;
using Alice.EventHandler.Profile;
using Alice.Model.Tutorial;
using Alice.Model.Guild;
using Alice.Model.RelationShip;
using Alice.Model.User;
using Alice.Model.Profile;
using Alice.Model.Mst;
using Alice.Net.Http.Common;
using Alice.Net.Http.Guild;
using Alice.Net.Http.RelationShip;
using Alice.Net.Http.Profile;
using Alice.Net.Http.Mst;
using Alice.Net.Http.Chat;
using Alice.View;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Guild;
using Alice.View.Profile;
using Alice.Controller.Common;

namespace Alice.Controller.Profile
{
    public class UserTitleSelectController : BaseController,
        IUserSetTitleEventHandler,
        IUserTitleSelectEventHandler,
        IUserTitlePartsClickEventHandler
    {
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Id of the user whose titles were requested; Start compares it with the current
            /// user's id.
            /// </summary>
            public int userId;

            public InitialData(int userId)
            {
                this.userId = userId;
            }
        }

        [SerializeField]
        private UserTitleListParts userTitleListParts;

        [SerializeField]
        private Text titleText;

        private UserTitleSelectModel userTitleSelectModel;

		/// <summary>
		/// Stays 0 when Initialize gets no InitialData, which then fails the own-user check in
		/// Start unless the own id is also 0.
		/// </summary>
		private int initialUserId;

        protected override bool IsAutoTransition { get { return false; } }

        public override void Initialize(BaseInitialData data)
        {
			var initialData = data as InitialData;
			if (initialData == null) { return; }

			initialUserId = initialData.userId;
        }

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

			// 表示するユーザーが自分か確認
			UserModel ownUserModel = null;
			// Yielding on StartCoroutine holds Start until GetUserData has finished and run its
			// callback.
			yield return StartCoroutine(
				AriesSingleton<UserModelRepository>.Instance.GetUserData((model) =>
			    {
					ownUserModel = model;
				}, OnShowErrorPopup));

			// Title selection is only allowed for the current user; any other id returns to the
			// profile top scene and ends Start.
			if (initialUserId != ownUserModel.UserId)
			{
				OnTransitionSceneStart(AppDefine.SceneType.ProfileTop.ToString(), true);
				yield break;
			}

            // モデルの初期化
            var callback = new Action<UserTitleSelectModel>((model) =>
			{
				userTitleSelectModel = model;
            });
			// The callback stores the model before InitializeView reads it at the end of Start.
			yield return StartCoroutine(InitializeModel(ownUserModel, callback));
			yield return new WaitForEndOfFrame();

            // 初期遷移アニメ
            StartTransitionInAnimation();

            InitializeView(userTitleSelectModel);
        }

		private IEnumerator InitializeModel(UserModel userModel, Action<UserTitleSelectModel> callback)
		{
			// 称号取得系
			var hasInitializedUserTitleList = false;
			var userTitleModelList = new List<UserTitleModel>();
			// The request answers asynchronously, so the WaitUntil below polls the flag each frame
			// before the model is built.
			ProfileApi.GetUserTitleDataList((res) =>
			{
				// The current title id is passed with the server list to the factory.
				userTitleModelList = AriesSingleton<UserTitleModelFactory>.Instance.CreateList(userModel.CurrentUserTitleMstId, res.userTitleDataList);
				hasInitializedUserTitleList = true;
			}, OnShowErrorPopup);

			// 全てのデータがセットされたかチェックする
			yield return new WaitUntil(() => hasInitializedUserTitleList);

			callback(AriesSingleton<UserTitleSelectModelFactory>.Instance.Create(userTitleModelList));
		}

		private void InitializeView(UserTitleSelectModel userTitleSelectModel)
		{
            titleText.text = "個人稱號設定";

			userTitleListParts.Initialize(userTitleSelectModel);
		}

		#region Event
		/// <summary>
		/// Rereads the user data to pick up the newly set title id, then rebuilds the model from
		/// the existing title models and reinitializes the list.
		/// </summary>
		private IEnumerator refresh()
		{
			UserModel ownUserModel = null;
			yield return StartCoroutine(
				AriesSingleton<UserModelRepository>.Instance.GetUserData((model) =>
				{
					ownUserModel = model;
				}, OnShowErrorPopup));
			var userTitleModelList = AriesSingleton<UserTitleModelFactory>.Instance.CreateList(ownUserModel.CurrentUserTitleMstId, this.userTitleSelectModel.UserTitleModelList);
			this.userTitleSelectModel = AriesSingleton<UserTitleSelectModelFactory>.Instance.Create(userTitleModelList);
			InitializeView(userTitleSelectModel);
		}

        public void OnClickUserSelectTitleConfirmPopupButton(int userTitleMstId)
        {
            // An id of 0 is treated as no title and ignored; OnClickUserTitle applies the same
            // check.
            if (userTitleMstId == 0) { return; }

            var userTitleModel = userTitleSelectModel.GetUserTitleModelByUserTitleMstId(userTitleMstId);

            OnShowPopup<UserTitleSelectConfirmPopupView.InitialData>("UserTitleSelectConfirmPopup",
                new UserTitleSelectConfirmPopupView.InitialData{ userTitleModel = userTitleModel });
        }

		public void OnClickUserSetTitleButton(int userTitleMstId, PopupView popupView)
        {
			// The confirm popup is closed before the request. Only a success callback shows the
			// message and starts refresh; errors go to OnShowErrorPopup.
			OnHidePopup(popupView);
			ProfileApi.SetUserTitle(userTitleMstId, (res) =>
			{
				BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName,
								new GeneralPopupView.InitData(res.message));
				StartCoroutine(refresh());
			}, OnShowErrorPopup);
        }

        public void OnClickUserTitle(int userTitleMstId)
        {
            if (userTitleMstId == 0) { return; }

            // The detail popup takes the title's master record from the repository, not the user's
            // own title model.
            var userTitleMstModel = AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(userTitleMstId);

            OnShowPopup<CommonObjectDetailPopup.InitUserTitleMstData>(CommonObjectDetailPopupName,
                new CommonObjectDetailPopup.InitUserTitleMstData{ userTitleMstModel = userTitleMstModel });
        }
		#endregion
	}
}
