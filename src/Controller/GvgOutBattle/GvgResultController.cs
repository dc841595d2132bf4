/*
 * Shows the result screen for one finished out-of-battle GvG, identified by the data id in
 * InitialData. Initialize masks input and requests the result; its callback builds the result
 * model, may start the win movie once, and hands the model to the view. Start plays the siege BGM
 * and runs the in-animation itself, because IsAutoTransition is false. The button handlers open
 * popups or other scenes, and the reward and ranking ones use the stored model, so they depend on
 * the request having returned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Config.Guild;
using Alice.ControllerExtension.Guild;
using Alice.Controller.Card;
using Alice.Controller.GvgResult;
using Alice.Controller.Tutorial;
using Alice.Data.GvgOutBattle;
using Alice.Data.Mst;
using Alice.EventHandler.GvgOutBattle;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Config;
using Alice.Model.GvgOutBattle;
using Alice.Model.GvgReward;
using Alice.Model.Mst;
using Alice.Net.Http.GvgOutBattle;
using Alice.View.Common;
using Alice.View.GuildRanking;
using Alice.View.GvgOutBattle;
using Alice.View.GvgResult;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Alice.Controller.GvgOutBattle
{
	/// <summary>
	/// GvGアウト戦闘のリザルトの管理をするクラス
	/// </summary>
	public class GvgResultController :
		Common.BaseController,
		IGvgCommonOutBattleEventHandler,
		IGvgResultOutBattleEventHandler
	{
		/// <summary>
		/// Carries the GvG data id to fetch and whether the back button is shown; the button is
		/// visible unless the caller passes false.
		/// </summary>
		public class InitialData : Common.BaseController.BaseInitialData
		{
			public int gvgDataId;
			public bool isShowBackButton;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public InitialData(int gvgDataId, bool isShowBackButton = true)
			{
				this.gvgDataId = gvgDataId;
				this.isShowBackButton = isShowBackButton;
			}
		}

		[SerializeField]
		private GvgResultView gvgResultView;

		[SerializeField]
		private GameObject backButton;

		/// <summary>
		/// Stays null until the GetAliceResult callback runs; OnGvgRewardButtonClicked checks for
		/// that, while OnGvgRankingListButtonClicked passes whatever is stored.
		/// </summary>
		private GvgOutBattleResultModel gvgOutBattleResultModel;

		/// <summary>
		/// 画面遷移アニメーション(In)を自動で再生するならtrue
		/// </summary>
		protected override bool IsAutoTransition { get { return false; } }

		private InitialData initialData;

		public override void Initialize(BaseInitialData data)
		{
			this.initialData = data as InitialData;
			// Null or any other BaseInitialData type ends here, so no mask, back-button state or
			// request is set up.
			if (this.initialData == null)
			{
				return;
			}

			// タッチ処理を無効化する、クエストチップを表示する
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

			backButton.SetActive(this.initialData.isShowBackButton);

			// Only a success callback is given, so all model and view work happens inside it.
			GvgOutBattleApi.GetAliceResult(
				this.initialData.gvgDataId,
				(getResultRes) =>
				{
					//　結果画面表示データ
					gvgOutBattleResultModel = GvgOutBattleResultModelFactory.Instance.Create(getResultRes);

					//勝利、敗北演出再生
					var isPlaySelfVictoryMovie = Kvs.Instance.GetDataSync<GvgOutBattleWinMovieValue>();
					// The movie is considered only when the own total is strictly higher, so a tie
					// such as 1200 against 1200 plays nothing.
					if (gvgOutBattleResultModel.SelfTotalGuildPoint > gvgOutBattleResultModel.EnemyTotalGuildPoint)
					{
						// The movie plays when nothing is stored yet or the stored value is not
						// marked finished; a value built with true is saved before the scene
						// change.
						if (isPlaySelfVictoryMovie == null || !isPlaySelfVictoryMovie.isWinMovieFinished)
						{
							isPlaySelfVictoryMovie = new GvgOutBattleWinMovieValue(true);
							Kvs.Instance.SetData(isPlaySelfVictoryMovie);

							var initData = new TutorialMovieController.InitialData(
								MoviePattern.GvGWinMovie,
								0);
							// The result screen's own InitialData rides along with the movie data,
							// so the GvG id and back-button setting travel with it.
							initData.initialDataObj = this.initialData;
							base.OnTransitionSceneStart<TutorialMovieController>(SceneType.TutorialMovie.ToString(), initData, null, TransitionTime);
						}
					}

					//　結果画面にデータをセット
					gvgResultView.SetData(gvgOutBattleResultModel);
					// The view is filled even when the movie transition has just been started.
					gvgResultView.SetUI();
				});
		}

		private IEnumerator Start()
		{
			// GvGアウト戦闘のBGMを再生する
			BgmManager.PlayGvgSiege();

			// Waiting for the frame end lets the first frame render before the in-animation is
			// started by hand.
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		public void OnGvgEnemyGuildButtonClicked(int guildDataId)
		{
			// A new GuildControllerExtension component is added on every click and performs the
			// move to that guild's top scene.
			var guildControllerExtension = this.gameObject.AddComponent<GuildControllerExtension>();
			guildControllerExtension.TransitionToGuildTopScene(guildDataId);
		}

		public void OnUltimateArtInfoButtonClicked(GvgUltimateArtInfo gvgUltimateArtInfo)
		{
			//最終究極魔法に関する情報を確認するポップアップを開く
			var initialData = new SummonGodInfomationPopUpParts.InitialData(false, gvgUltimateArtInfo);
			// The popup gets false here, where the top screen passes true for the same popup.
			OnShowPopup<SummonGodInfomationPopUpParts.InitialData>("SummonGodInfomationPopUpParts", initialData);
		}

		public void OnGvgRankingListButtonClicked()
		{
			var initialData = new GuildPointRankingPopUpParts.InitData(gvgOutBattleResultModel);
			OnShowPopup<GuildPointRankingPopUpParts.InitData>("GuildPointRankingPopUpParts", initialData);
		}

		public void OnBattleHistoryButtonClicked(int gvgDataId)
		{
			//バトル履歴画面へ遷移
			var initData = new GvgHistoryController.InitialData(gvgDataId);
			OnTransitionSceneStart<GvgHistoryController>(SceneType.GvgHistory.ToString(), initData, null, TransitionTime);
		}

		public void OnGvgRewardButtonClicked()
		{
			if (gvgOutBattleResultModel == null)
			{
				Debug.LogWarning($"<color=red>「警告」GvgResultControllerのOnGvgRewardButtonClicked：{nameof(gvgOutBattleResultModel)}はnull。</color>");
				return;
			}
			else if (gvgOutBattleResultModel.GvgReward == null)
			{
				Debug.LogWarning($"<color=red>「警告」GvgResultControllerのOnGvgRewardButtonClicked：{nameof(gvgOutBattleResultModel)}.{nameof(gvgOutBattleResultModel.GvgReward)}はnull。</color>");
				return;
			}

			// Each reward record becomes a GvgRewardModel through the factory; an empty record
			// list still opens the popup with no entries.
			var gvgRewardModel = gvgOutBattleResultModel.GvgReward.Select(record => GvgRewardModelFactory.Instance.Create(record)).ToList();

			var initData = new GvgResultRewardListPopUpParts.InitData(
				gvgRewardModel);

			OnShowPopup<GvgResultRewardListPopUpParts.InitData>(
				"GvgResultRewardListPopUpParts",
				initData);
		}

		/// <summary>
		/// 戻るボタン（端末の戻るボタン）が押された時の処理。
		/// 必要に応じてオーバーライドし、処理を実装する。
		/// </summary>
		public override void OnTransitionSceneBackStart(bool isAdditive)
		{
			// The device back button ignores isAdditive and returns to the GvG top scene every
			// time.
			this.OnTransitionSceneStart(SceneType.GvgTop, true);
		}
	}
}
