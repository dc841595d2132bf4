/*
 * Starts guild-related scene transitions, checks guild form input, fetches user data and builds
 * the guild list models for the recommendation screen. Every transition goes through the
 * BaseController singleton in one of two ways. One way passes only a scene type and a true flag.
 * The other wraps a guild id or GuildModel in the target controller's InitialData and names the
 * scene by the enum's string. Each validator returns an empty string on success or a formatted
 * message on failure, and most read their limits from the guild config on every call.
 */
using UnityEngine;
using Aries.Common;
using Alice.Controller.Common;
using Alice.Controller.Guild;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.User;
using System.Collections.Generic;
using Alice.Config;
using Aries.Http;
using System;

namespace Alice.ControllerExtension.Guild {
	/// <summary>
	/// Alice.Controller.Guild.GuildControllerの拡張クラス
	/// </summary>
	public class GuildControllerExtension : MonoBehaviour {
		#region シーン遷移
		/// <summary>
		/// マイページシーンへの遷移
		/// </summary>
		public void TransitionToMyPageScene() {
			// Uses the scene-type overload with the flag set to true and carries no initial data,
			// unlike the transitions that take a guild model.
			BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Mypage, true);
		}

		/// <summary>
		/// ギルドトップ画面への遷移
		/// </summary>
		public void TransitionToGuildTopScene(int guildDataId) {
			// The guild data id reaches the top controller only through InitialData, and the scene
			// is named by the enum member's ToString.
			GuildTopController.InitialData initData = new GuildTopController.InitialData(guildDataId);
			BaseController.Instance.OnTransitionSceneStart<GuildTopController>(AppDefine.SceneType.GuildTop.ToString(), initData);
		}

		/// <summary>
		/// ギルドトップ画面への遷移(自ギルド情報の取得しなおし)
		/// </summary>
		public void TransitionToGuildTopSceneAsOwnGuild() {
			// Goes to the same screen as the method above but passes no guild id, so it uses the
			// scene-type overload instead of InitialData.
			BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.GuildTop, true);
		}

		/// <summary>
		/// ギルド未所属画面への遷移
		/// </summary>
		public void TransitionToNotAffiliationScene() {
			BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.NotAffiliationGuild, true);
		}

		/// <summary>
		/// ギルド設定画面へ遷移
		/// </summary>
		/// <param name="guildModel">ギルドモデル</param>
		public void TransitionToGuildConfigurationScene(GuildModel guildModel) {
			// Shows the pattern repeated in the transitions below: the GuildModel is wrapped in
			// the target controller's own InitialData type, whose generic argument must be that
			// controller.
			GuildConfigurationController.InitialData initData = new GuildConfigurationController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<GuildConfigurationController>(AppDefine.SceneType.GuildConfiguration.ToString(), initData);
		}

		/// <summary>
		/// 新規部隊登録説明画面へ遷移
		/// </summary>
		/// <param name="guildModel">ギルドモデル</param>
		public void TransitionToTacticsDescriptionScene(GuildModel guildModel) {
			TacticsDescriptionController.InitialData initData = new TacticsDescriptionController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<TacticsDescriptionController>(AppDefine.SceneType.TacticsDescription.ToString(), initData);
		}

		/// <summary>
		/// 加入情報登録画面への遷移
		/// </summary>
		public void TransitionToJoinInformationScene(GuildModel guildModel) {
			JoinInformationController.InitialData initData = new JoinInformationController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<JoinInformationController>(AppDefine.SceneType.JoinInformation.ToString(), initData);
		}

		/// <summary>
		/// ギルド称号履歴画面への遷移
		/// </summary>
		public void TransitionToGuildTitleHistoryScene(GuildModel guildModel) {
			GuildTitleHistoryController.InitialData initData = new GuildTitleHistoryController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<GuildTitleHistoryController>(AppDefine.SceneType.GuildTitleHistory.ToString(), initData);
		}

		/// <summary>
		/// ギルド称号選択画面への遷移
		/// </summary>
		public void TransitionToGuildTitleSelectScene(GuildModel guildModel) {
			GuildTitleSelectController.InitialData initData = new GuildTitleSelectController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<GuildTitleSelectController>(AppDefine.SceneType.GuildTitleSelect.ToString(), initData);
		}

		/// <summary>
		/// ギルドメンバー一覧画面への遷移
		/// </summary>
		public void TransitionToGuildMemberListScene(GuildModel guildModel) {
			GuildMemberListController.InitialData initData = new GuildMemberListController.InitialData(guildModel);
			BaseController.Instance.OnTransitionSceneStart<GuildMemberListController>(AppDefine.SceneType.GuildMemberList.ToString(), initData);
		}
		#endregion

		#region バリデーション
		/// <summary>
		/// ギルド名のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateGuildName(string guildName) {
			// Fetched on each call, so a change to the guild config takes effect on the next
			// validation.
			GuildConfigModel configModel = ConfigRepository.Instance.GetGuildConfigModel();
			// Callers treat an empty result as valid input.
			string errorMessage = string.Empty;
			// Both limits are inclusive: with a minimum of 2 and a maximum of 10, lengths 2 to 10
			// pass and lengths 1 and 11 produce the message. A null name throws here.
			if (guildName.Length < configModel.MinGuildNameLength || guildName.Length > configModel.MaxGuildNameLength) {
				errorMessage = string.Format("請輸入{0}個字以上，且在{1}個字以內。", configModel.MinGuildNameLength, configModel.MaxGuildNameLength);
			}
			return errorMessage;
		}

		/// <summary>
		/// ギルド留言のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateGuildDescription(string subscriptionComment) {
			GuildConfigModel configModel = ConfigRepository.Instance.GetGuildConfigModel();
			string errorMessage = string.Empty;
			// Only an upper limit is checked, so an empty comment passes.
			if (subscriptionComment.Length > configModel.MaxGuildDescriptionLength) {
				errorMessage = string.Format("公會留言最多僅能{0}個字。", configModel.MaxGuildDescriptionLength);
			}
			return errorMessage;
		}

		/// <summary>
		/// 競技場希望開催時間のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateGvgTypeArray(int[] gvgTypeArray) {
			string errorMessage = string.Empty;
			// Exactly one entry is required, so zero entries and two entries both fail.
			if (gvgTypeArray.Length != 1) {
				errorMessage = string.Format("競技場時間必須選擇{0}項目。", 1);
			}
			return errorMessage;
		}

		/// <summary>
		/// 問い合わせ内容のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateSubscriptionActionArray(int[] actionTypeArray) {
			string errorMessage = string.Empty;
			// Any count of one or more passes, and only an empty array fails.
			if (actionTypeArray.Length < 1) {
				errorMessage = string.Format("競技場時間必須選擇{0}項目。", 1);
			}
			return errorMessage;
		}

		/// <summary>
		/// 募集内容のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateInvitationActionArray(int[] actionTypeArray, bool isInvitationSearch) {
			string errorMessage = string.Empty;
			//ギルド探しのみ実行
			if (isInvitationSearch == false) {
				return errorMessage;
			}
			if (actionTypeArray.Length < 1) {
				errorMessage = string.Format("競技場時間必須選擇{0}項目。", 1);
			}
			return errorMessage;
		}

		/// <summary>
		/// 加入通知文章のバリデーション
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string ValidateGvgPushCallComment(string gvgPushCallComment) {
			GuildConfigModel configModel = ConfigRepository.Instance.GetGuildConfigModel();
			string errorMessage = string.Empty;
			// The limit is inclusive: a comment exactly at the configured maximum length passes.
			if (gvgPushCallComment.Length > configModel.MaxGvgPushCallCommentLength) {
				errorMessage = string.Format("通知留言請輸入{0}個字以內。", configModel.MaxGvgPushCallCommentLength);
			}
			return errorMessage;
		}
		#endregion
		
		#region API電文
		/// <summary>
		/// ユーザーデータの取得
		/// </summary>
		/// <param name="callback">コールバック</param>
		public void GetUserModel(System.Action<UserModel> callback) {
			// The coroutine runs on this MonoBehaviour, so it continues only while this
			// component's GameObject stays active. Failures go to the base controller's error
			// popup and not to the callback.
			StartCoroutine(UserModelRepository.Instance.GetUserData(
				(UserModel model) => {
					callback(model);
				},
				BaseController.Instance.OnShowErrorPopup
			));
		}
		#endregion
		
		#region 特殊処理
		/// <summary>
		/// 場末の食堂で使用するモデルのリストの作成
		/// </summary>
		/// <returns>場末の食堂モデルのリスト</returns>
		public List<GuildModel> GetRecommendGuildModelList(List<GuildDataModel> recommendGuildDataList, GuildModel applyingGuildModel) {
			// Produces one model per input entry, in the same order as recommendAGuildDataList.
			List<GuildModel> recommnedGuildModelList = new List<GuildModel>();
			foreach (GuildDataModel guildDataModel in recommendGuildDataList) {
				bool existExistApplyingGuild = false;
				// When no guild is being applied to, the flag stays false for every entry.
				if (applyingGuildModel != null) {
					// Example: with an applying guild id of 42, entries with ids 7 and 42 get
					// false and true.
					existExistApplyingGuild = guildDataModel.GuildDataId == applyingGuildModel.GuildDataModel.GuildDataId;
				}
				// The match flag is passed to the factory together with the data, so the created
				// model carries whether it is the guild being applied to.
				recommnedGuildModelList.Add(AriesSingleton<GuildModelFactory>.Instance.Create(guildDataModel, existExistApplyingGuild));
			}
			return recommnedGuildModelList;
		}
		#endregion
		
        /// <summary>
        /// Uses the scene-type overload with a true flag and no initial data, in the same way as
        /// the my page transition.
        /// </summary>
        public void TransitionToGuildTutorialMovieListScene() {
            BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie, true);
        }
	}
}
