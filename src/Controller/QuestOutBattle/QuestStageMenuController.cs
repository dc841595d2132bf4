/*
 * Drives the quest stage selection screen for one quest area, including event areas that offer a
 * switchable map difficulty. Start picks the area id from the initial data or the shared
 * selection, then builds a QuestStageMenuModel from two parallel asynchronous fetches. It fills
 * the list and heading views, downloads any cutscene movies tied to the area or its stages, and
 * then runs the tutorial mask, the area BGM, the navigator talk, the event page button and finally
 * the transition-in animation, which this class starts itself. Switching difficulty reruns the
 * same model-to-view path under the isSwitching guard, with out/in animator states around it.
 */
namespace Alice.Controller.QuestOutBattle
{
	using Aries.Common;
	using Alice.Config;
	using Alice.Controller.Common;
	using Alice.ControllerExtension.Tutorial;
	using Alice.EventHandler.Character;
	using Alice.EventHandler.Item;
	using Alice.EventHandler.QuestBattle;
	using Alice.EventHandler.QuestOutBattle;
	using Alice.Manager.Common;
	using Alice.Model.Character;
	using Alice.Model.Common;
	using Alice.Model.Config;
	using Alice.Model.Item;
	using Alice.Model.Mst;
	using Alice.Model.NavigatorTalk;
	using Alice.Model.QuestBattle;
	using Alice.Model.QuestOutBattle;
	using Alice.Model.User;
	using Alice.View;
	using Alice.View.Character;
	using Alice.View.Common;
	using Alice.View.Quest;
	using Alice.View.QuestOutBattle;
	using Boomlagoon.JSON;
	using DG.Tweening;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using UniRx;
	using RenvaNix.Core.Common;
	using RenvaNix.Manager.Sound;

	public class QuestStageMenuController : BaseQuestOutBattleController,
		IEventSystemHandler,
		IQuestBossDetailPopupButtonClickEventHandller,
		IQuestBossDetailPopupButtonPressEventHandller,
		IQuestChangeMapLevelButtonEventHandller,
		IQuestEventPageWebViewEventHandler,
		IQuestSelectStageButtonEventHandller,
		ICharacterPartsClickEventHandler,
		IItemPartsClickEventHandler
	{
		// =====================================================================
		// Embedded types
		// =====================================================================

		public class InitialData : BaseInitialData
		{
			/// <summary>
			/// Area to open; a value of 0 or less makes Start fall back to
			/// SelectedData.QuestAreaMstId.
			/// </summary>
			public int questAreaMstId;
			public bool isEventQuest;
			/// <summary>
			/// Scroll position of the stage list to restore, or null when there is nothing to
			/// restore.
			/// </summary>
			public float? anchoredPosition;

			public InitialData(int questAreaMstId, bool isEventQuest, float? anchoredPosition = null)
			{
				this.questAreaMstId = questAreaMstId;
				this.isEventQuest = isEventQuest;
				this.anchoredPosition = anchoredPosition;
			}
		}

		// =====================================================================
		// Inspector fields
		// =====================================================================

		[SerializeField] private QuestStageMenuHeading questStageMenuHeading;
		/// <summary>
		/// Receives the saved anchoredPosition on every rebuild and also provides the current
		/// scroll position when a stage is chosen.
		/// </summary>
		[SerializeField] private QuestStageMenuList questStageMenuList;
		/// <summary>
		/// Builds the tutorial mask in ExecuteIntroductionTutorial.
		/// </summary>
		[SerializeField] private TutorialControllerExtension tutorialControllerExtension;
		[SerializeField] private GameObject ReplyScrollView;
		/// <summary>
		/// Activated only by CheckEventPage, and only when the map has an announce URL.
		/// </summary>
		[SerializeField] private GameObject questEventPageWebViewButton;

		// =====================================================================
		// Private fields
		// =====================================================================

		private QuestStageMenuModel questStageMenuModel;
		/// <summary>
		/// Fetched again on each rebuild and prepared only when the first stage's first reward has
		/// not been taken.
		/// </summary>
		private NavigatorTalkControllerExtension naviExtension;
		private ICommonBgmConfig bgmConfig;
		/// <summary>
		/// Copied from InitialData in Initialize; they keep their defaults (0, false, null) if
		/// Initialize never receives an InitialData.
		/// </summary>
		private int initialQuestAreaMstId;
		private bool isEventQuest;
		private float? anchoredPosition;
		private Animator pagePartsAnimator;
		/// <summary>
		/// True from the moment a difficulty switch is accepted until ChangeMapLevel finishes, so
		/// repeated taps are ignored while the model and view are rebuilt.
		/// </summary>
		private bool isSwitching;

		// =====================================================================
		// BaseSceneController
		// =====================================================================

		protected override bool IsAutoTransition => false;
		/// <summary>
		/// The area's own cue sheet is loaded and played in Start and ChangeMapLevel instead of the
		/// common BGM.
		/// </summary>
		protected override bool IsPlayBgmCommon => false;
		// awakeではbgmの切り替えを行わない
		protected override void Awake()
		{
			// The back type is chosen from the stored map group before base.Awake() runs; any
			// group other than Impulse, Hatred or Real leaves ViewBackType untouched.
			QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
			
			if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
			{
				ViewBackType = BackType.QuestCollapse;
			}
			else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred)
			{
				ViewBackType = BackType.QuestHatred;
			}
			else if(questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real)
			{
				ViewBackType = BackType.QuestReal;
			}
			
			base.Awake();
		}

		public override void Initialize(BaseInitialData data)
		{
			// Any other initial data type is ignored and leaves the previous values in place.
			if (!(data is InitialData initialData))
			{
				return;
			}
			initialQuestAreaMstId = initialData.questAreaMstId;
			isEventQuest = initialData.isEventQuest;
			anchoredPosition = initialData.anchoredPosition;
		}

		// =====================================================================
		// BaseQuestOutBattleController
		// =====================================================================

		IEnumerator Start()
		{
			// The transition mask stays up while data and movies load; it is cleared by
			// HideAllMasks only when a movie download actually runs.
			EventMaskCanvas.Instance.Show(Alice.View.Common.MaskType.Transition, TipsMstModel.TipsType.Quest);

			// Example: if Initialize stored 0, the area id comes from SelectedData.QuestAreaMstId;
			// a stored 57 would be used as is.
			var questAreaMstId = initialQuestAreaMstId <= 0 ? SelectedData.QuestAreaMstId : initialQuestAreaMstId;

			// イベントページ未開放の場合は遷移しない
			if (isEventQuest && !MiniTutorialModel.HasQuestEventReleased)
			{
				// An event quest opened before the event feature is released goes back to the
				// quest menu, and nothing below runs.
				extension.TransitionToQuestMenuScene();
				yield break;
			}
            
			// イベントクエストの場合はマップ難弱度によって表示可否の判定が含まれるため、ダイアログ表示を考慮したマップ難弱度判定を行う
			if(isEventQuest)
            {
				// The requested area id is swapped for the one matching the difficulty stored
				// locally for that event map.
				questAreaMstId = extension.GetQuestAreaMstIdConsideringLocalData(questAreaMstId);
			}

			// The callback stores the model, so questStageMenuModel is set once this yield resumes
			// and every later step reads it.
			yield return StartCoroutine(InitializeModel(questAreaMstId, isEventQuest, (model) => 
			{
				this.questStageMenuModel = model;
			}));
			
			InitializeView(questStageMenuModel);

			// ムービー再生中の場合は、チュートリアルを再生しない
			var isPlayMovie = false;
			// isPlayMovie is set only from this callback, when CheckPlayMovie reports a movie. The
			// redirect lambda passed to CheckPlayMovie reopens this scene for the same area.
			yield return StartCoroutine(DownloadMovieResource(questAreaMstId, ()=> 
			{
				if(!Alice.Manager.Common.MovieResourceManager.Instance.CheckPlayMovie(
					Model.Mst.MovieResourceType.tapQuestBanner, questAreaMstId, () => { RedirectToQuestStageMenu(questAreaMstId); }))
				{
					return;
				}
				
				// コルーチンを抜けるので消しておく
				RemoveCurrentQueueData();
				
				// ムービー再生中で遷移したか
				isPlayMovie = true;
			}));
			
			// While a movie is playing, the tutorial, BGM, talk and transition-in steps are
			// skipped.
			if (isPlayMovie)
			{
				yield break;
			}

			// 冒頭チュートリアル
			this.ExecuteIntroductionTutorial();

			// BGM切り替え
			// BGMの再生はController側でやる必要がある
			SoundManager.Instance.LoadCueSheet(questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, true, false);
			SoundManager.Instance.Play(questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, questStageMenuModel.AliceQuestAreaMstModel.CueName);

			// 初回報酬未取得の場合はトークを再生する
			var stageData = questStageMenuModel.QuestAliceStageModelList[0].QuestAliceStageDataModel;
			// Index 0 means the first stage in the list, so the list must hold at least one stage.
			var questStageMstId = questStageMenuModel.QuestAliceStageModelList[0].QuestStageMstModel.QuestStageMstId;
			
			if(!stageData.HasGotFirstReward)
			{
				naviExtension = GetComponent<NavigatorTalkControllerExtension>();
				naviExtension.Initialize(NavigatorTalkType.EventQuestArea, 
					questStageMstId, 
					questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, 
					questStageMenuModel.AliceQuestAreaMstModel.CueName);

				// When a talk is needed, the event page button is checked only after the talk
				// ends. Otherwise it is checked at once.
				StartCoroutine(naviExtension.WaitEndNavigatorTalk(CheckEventPage));
			}
			else
			{
				CheckEventPage();
			}

			// The transition-in animation is started one frame end after the views were filled.
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		private IEnumerator InitializeModel(int questAreaMstId, bool isEventQuest, Action<QuestStageMenuModel> callback)
		{
			// The user fetch and the stage list fetch are started together. Each callback only
			// records its result and raises its own flag.
			var hasFinishedGetUserModel = false;
			UserModel userModel = null;
			extension.GetUserModel(model =>
			{
				userModel = model;
				hasFinishedGetUserModel = true;
			});

			var hasGotStageDataModelList = false;
			bool canHardMode = false;
			string boostCharacterName = string.Empty;
			var questAliceStageModelList = new List<QuestAliceStageModel>();
			extension.GetStageDataModelList(questAreaMstId, (list, canHard, boostCharacter) => 
			{
				questAliceStageModelList = list;
				canHardMode = canHard;
				boostCharacterName = boostCharacter;
				hasGotStageDataModelList = true;
			});

			// Waits until both flags are set. If either callback never runs, the coroutine stays
			// suspended and the callback below is never called.
			yield return new WaitUntil(() => hasFinishedGetUserModel && hasGotStageDataModelList);
			
						
			callback(AriesSingleton<QuestStageMenuModelFactory>.Instance.Create(questAreaMstId, isEventQuest, canHardMode, boostCharacterName, questAliceStageModelList, userModel));
		}

		private void InitializeView(QuestStageMenuModel questStageMenuModel)
		{
			// The list receives the saved scroll position, so returning from a stage restores
			// where the player was.
			questStageMenuList.Initialize(questStageMenuModel, anchoredPosition);
			questStageMenuHeading.SetData(questStageMenuModel);
			InitializeQuestHeader();
		}

		// =========================================================
		// IQuestSelectStageButtonEventHandller
		// =========================================================
		
		/// <summary>
		/// ステージ選択ボタンを押された時
		/// </summary>
		public void OnClickSelectStageButton(int questStageMstId, QuestStageStatueType StageStatus)
		{
			// Ids of 0 or less and disabled stages are ignored before any mask or transition
			// starts.
			if (questStageMstId <= 0)
			{
				return;
			}

			if (StageStatus == QuestStageStatueType.Disable)
			{
				return;
			}

			EventMaskCanvas.Instance.Show(Alice.View.Common.MaskType.Scene, TipsMstModel.TipsType.Quest);
			// The chosen stage id is stored in the shared quest data before the transition to the
			// unit stand-by scene.
			AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestStageMstId(questStageMstId);

			this.extension.TransitionToQuestUnitStandBySceneAsCreateBattle(questStageMstId, questStageMenuModel.IsEventQuest);

			// スクロール位置を現在のものに更新する
			UpdateCurrentInitialData(new InitialData(initialQuestAreaMstId, isEventQuest, questStageMenuList.AnchoredPosition));
		}
		
		
		
		// =========================================================
		// IQuestChangeMapLevelButtonEventHandller
		// =========================================================
		
		/// <summary>
		///  マップ難弱度切り替えボタンを押された時
		/// </summary>
		public void OnClickChangeMapLevelButton(QuestLevelType questLevelType)
		{
			// Switching is refused while one is already running, on non-event quests, and to Hard
			// when the model does not allow hard mode.
			if(isSwitching)
			{
				return;
			}
			
			if(!isEventQuest)
			{
				return;
			}
			
			if(questLevelType == QuestLevelType.Hard && !questStageMenuModel.CanHardMode)
			{
				return;
			}
			
			// The flag is raised before the coroutine starts and cleared only at the very end of
			// ChangeMapLevel.
			isSwitching = true;
			
			// mapグループ単位で保存する
			AriesSingleton<QuestUserStoredEventMapDataModelRepository>.Instance.Upsert((int)questStageMenuModel.AliceQuestMapMstModel.MapGroup, questLevelType);
			
			// IDはローカル保存したものを考慮して変更する
			var questAreaMstId = extension.GetQuestAreaMstIdConsideringLocalData(questStageMenuModel.AliceQuestAreaMstModel.QuestAreaMstId);
			
			// The rebuild runs as a coroutine; the handler itself returns at once.
			StartCoroutine(ChangeMapLevel(questAreaMstId, questLevelType));
		}
		
		/// <summary>
		/// Repeats Start's model, view, movie, BGM and talk steps for the new area but skips the
		/// tutorial and the event page check. The talk is only prepared here, not awaited, and
		/// there is no early exit when a movie plays.
		/// </summary>
		private IEnumerator ChangeMapLevel(int questAreaMstId, QuestLevelType questLevelType)
		{
			// 切り替えアニメーション
			ChangeMapLevelAnimation(false);
			// The out animation is started before the reload, so the old list animates away while
			// the data loads.
			yield return StartCoroutine(InitializeModel(questAreaMstId, isEventQuest, (model) => {
				this.questStageMenuModel = model;
			} ));
			
			InitializeView(questStageMenuModel);
			
			// SEの関係上、0.2秒待つ
			yield return new WaitForSeconds(0.2f);
			// The in animation starts after the view has been refilled with the new model and a
			// 0.2-second wait.
			ChangeMapLevelAnimation(true);

			// ムービー再生中の場合は、チュートリアルを再生しない
			yield return StartCoroutine(DownloadMovieResource(questAreaMstId, ()=> 
			{
				if(!Alice.Manager.Common.MovieResourceManager.Instance.CheckPlayMovie(
					Model.Mst.MovieResourceType.tapQuestBanner, questAreaMstId, () => { RedirectToQuestStageMenu(questAreaMstId); }))
				{
					return;
				}
				
				// コルーチンを抜けるので消しておく
				RemoveCurrentQueueData();
			}));

			// BGM切り替え
			// BGMの再生はController側でやる必要がある
			SoundManager.Instance.LoadCueSheet(questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, true, false);
			SoundManager.Instance.Play(questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, questStageMenuModel.AliceQuestAreaMstModel.CueName);

			// 初回報酬未取得の場合はトークを準備する
			var stageData = questStageMenuModel.QuestAliceStageModelList[0].QuestAliceStageDataModel;
			var questStageMstId = questStageMenuModel.QuestAliceStageModelList[0].QuestStageMstModel.QuestStageMstId;
			
			if(!stageData.HasGotFirstReward)
			{
				naviExtension = GetComponent<NavigatorTalkControllerExtension>();
				naviExtension.Initialize(NavigatorTalkType.EventQuestArea, 
					questStageMstId, 
					questStageMenuModel.AliceQuestAreaMstModel.CueSheetName, 
					questStageMenuModel.AliceQuestAreaMstModel.CueName);
			}

			// SEの関係上、0.2秒待つ
			yield return new WaitForSeconds(0.2f);
			// Releasing the guard after the final 0.2-second wait keeps a new switch from starting
			// while the sound effect is still playing.
			isSwitching = false;
		}
		
		/// <summary>
		/// The Animator is fetched from pageParts on every call, and the two booleans are always
		/// set opposite to each other.
		/// </summary>
		protected void ChangeMapLevelAnimation(bool isIn)
		{
			pagePartsAnimator = pageParts.GetComponent<Animator>();
			if(isIn)
			{
				pagePartsAnimator.SetBool("SwitchQuestLevelIn", true);
				pagePartsAnimator.SetBool("SwitchQuestLevelOut", false);
			}
			else
			{
				pagePartsAnimator.SetBool("SwitchQuestLevelIn", false);
				pagePartsAnimator.SetBool("SwitchQuestLevelOut", true);	
			}
		}

		/// <summary>
		/// A press and a click on the boss detail button open the same confirm popup with the same
		/// enemy data.
		/// </summary>
		public void OnPressQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
		{
			QuestStageBossEnemyConfirmPopup.InitialData questStageBossEnemyConfirmPopup = new QuestStageBossEnemyConfirmPopup.InitialData(questEnemyMstModel, questEnemyConfigModel);
			OnShowPopup<QuestStageBossEnemyConfirmPopup.InitialData>("QuestStageBossEnemyConfirmPopup", questStageBossEnemyConfirmPopup);
		}

		public void OnClickQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
		{
			QuestStageBossEnemyConfirmPopup.InitialData questStageBossEnemyConfirmPopup = new QuestStageBossEnemyConfirmPopup.InitialData(questEnemyMstModel, questEnemyConfigModel);
			OnShowPopup<QuestStageBossEnemyConfirmPopup.InitialData>("QuestStageBossEnemyConfirmPopup", questStageBossEnemyConfirmPopup);
		}
		
		/// <summary>
		/// 前の画面に戻る処理開始のイベント
		/// </summary>
		/// <param name="isAdditive">Additive Scene 読み込みの場合は、true</param>
		public override void OnTransitionSceneBackStart(bool isAdditive)
		{
			// The back target is checked first, because a return from QuestResult bypasses the
			// base back handling completely.
			var prevScene = GetBackScene();

			// QuestResultから戻る場合は、メニュー画面に戻る
			if (prevScene == AppDefine.SceneType.QuestResult.ToString())
			{
				// Event maps return to the event top, and every other map type returns to the area
				// menu.
				if (questStageMenuModel.AliceQuestMapMstModel.MapType == QuestMapType.Event)
				{
					extension.TransitionToQuestEventTopScene();
				}
				else
				{
					extension.TransitionToQuestAreaMenuScene();
				}
				return;
			}
			
			base.OnTransitionSceneBackStart(isAdditive);
		}
		
		/// <summary>
		/// 冒頭チュートリアル
		/// </summary>
		private void ExecuteIntroductionTutorial()
		{
			// チュートリアル未完了の場合
			if (questStageMenuModel.UserModel.IsTutorial())
			{
				// チュートリアル用マスクの作成
				var replyScrollViewList = new List<Transform>();

				// 復刻リプレイのスクロールビュー
				replyScrollViewList.Add(this.ReplyScrollView.transform);

				// チュートリアル用のマスクを作成する				
				tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(
					replyScrollViewList,
					false);
			}
		}
		
		/// <summary>
		/// キャラクター押下イベント
		/// </summary>
		/// <param name="characterModel">キャラクターモデル</param>
		public override void OnPressCharacter(CharacterModel characterModel)
		{
			// チュートリアル未完了の場合、操作不能
			if(this.questStageMenuModel.UserModel.IsTutorialCompleted())
			{
				// While the tutorial is unfinished, character presses are swallowed here and never
				// reach the base handler.
				base.OnPressCharacter(characterModel);
			}
		}

		/// <summary>
		/// Collects movie paths as "cri/&lt;ResourceName&gt;.usm" from the movie master. It takes
		/// one tapQuestBanner entry for the area and, for each stage, the entries of four
		/// stage-related types whose Value equals that stage id. Example: an area banner plus one
		/// stage banner for each of two stages gives three paths.
		/// </summary>
		private IEnumerator DownloadMovieResource(int questAreaMstId, Action callback = null)
		{
			// 演出ファイルを見つけるためのデータ
			UnityEngine.Debug.Log($"ダウンロードするquestAreaMstId={questAreaMstId}");
			
			// The whole master list is read once and filtered in memory for the area and for each
			// stage.
			var movieResourceList = Aries.Common.AriesSingleton<MovieResourceMstModelRepository>.Instance.GetAll();
			// エリアに紐づくMstを格納しておくList
			var movieResourcePathList = new List<string>();

			// エリアに紐づくリソースを取得
			var areaMstModel = movieResourceList.FirstOrDefault(model => model.Type == (int)MovieResourceType.tapQuestBanner && model.Value == questAreaMstId);
			// FirstOrDefault gives at most one area banner; an area with no entry adds no path.
			if (areaMstModel != null)
			{
				movieResourcePathList.Add("cri/" + areaMstModel.ResourceName + ".usm");
			}

			// ステージに紐づくリソースを取得
			foreach (var questAliceStageModel in questStageMenuModel.QuestAliceStageModelList)
			{
				var questStageMstId = questAliceStageModel.QuestStageMstModel.QuestStageMstId;
				
				// ステージに紐づく第一～第四MstModelを抽出してList化する
				var stageMstModelList = movieResourceList.Where(model => 
						( model.Type == (int)MovieResourceType.tapQuestStageBanner ||
						model.Type == (int)MovieResourceType.tapQuestItemGet||
						model.Type == (int)MovieResourceType.tapQuestGroupSelect ||
						model.Type == (int)MovieResourceType.tapQuestBattleStart) 
					&& model.Value == questStageMstId).ToList();
				
				if (stageMstModelList != null)
				{
					stageMstModelList.ForEach(model => movieResourcePathList.Add("cri/" + model.ResourceName + ".usm"));
				}
			}

			// 動画リソースの取得
			if (movieResourcePathList != null && movieResourcePathList.Count > 0 && 
			    !MovieResourceManager.Instance.IsDownloaded (questAreaMstId)) {
				
				// The download runs only when there are paths and the area is not flagged as
				// downloaded. The flag is stored per area id, so the next visit skips the
				// download.
				yield return StartCoroutine (ResourceFileDownloadManager.Instance.DownloadResourceFileList (movieResourcePathList, () => {
					// ダウンロード済みのフラグを保持しておき、次回ダウンロードを行わないようにする
					MovieResourceManager.Instance.SetDownloadFlug (questAreaMstId);
					
					//このタイミングでフェードも解除しとこう
					EventMaskCanvas.Instance.HideAllMasks();
					
					// コールバック
					if (callback != null) {
						callback ();
					}
				}));
			}
			else
			{
				// With nothing to download, the callback runs right away and the masks are left as
				// they are.
				if (callback != null) {
					callback ();
				}
			}
		}
		
		private void RedirectToQuestStageMenu(int questAreaMstId)
		{
			// 画面遷移処理
			var InitialData = new InitialData(questAreaMstId, isEventQuest);
			// The reopened scene receives no anchoredPosition, so the list starts without a
			// restored scroll position.
			Alice.Controller.Common.BaseController.Instance.OnTransitionSceneStart<QuestStageMenuController>(AppDefine.SceneType.QuestStageMenu.ToString(),
				InitialData,
				null,
				TransitionTime);
		}
		
		/// <summary>
		/// クエストのイベントページ
		/// </summary>
		public void OnQuestEventPageButtonClick()
		{
			// URLがない場合は何もしない
			if (string.IsNullOrEmpty(questStageMenuModel.AliceQuestMapMstModel.AnnounceUrl)) return;

			// Opens the map's announce URL in the web view popup; an empty URL was already
			// filtered out above.
			this.OnShowWebView(webViewPopupName, questStageMenuModel.AliceQuestMapMstModel.AnnounceUrl);
		}
		
		private void CheckEventPage()
		{
			if (string.IsNullOrEmpty(questStageMenuModel.AliceQuestMapMstModel.AnnounceUrl))
			{
				return;
			}

			// The button is only ever activated here, never hidden; without a URL it keeps its
			// state from the scene.
			questEventPageWebViewButton.SetActive(true);
		}
	}
}
