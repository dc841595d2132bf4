/*
 * Drives the pre-battle stand-by screen of a quest. It takes the start parameters handed over from
 * the previous scene, loads user, deck, character and stage reward data in parallel, and builds a
 * QuestUnitStandByModel from them to fill the deck selector, reward panel and heading. Scroll-snap
 * callbacks update the model's selected deck. The start button runs the event-availability,
 * total-power and stamina checks in that order, may ask for confirmation, and then moves to a
 * scenario, poem or battle scene. Users still in the tutorial get one fixed deck and a scripted
 * conversation with spotlights instead of the selector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Config.QuestMenu;
using Alice.Controller.QuestOutBattle;
using Alice.Data;
using Alice.Data.Deck;
using Alice.Data.Login;
using Alice.Data.OptionSetting;
using Alice.EventHandler;
using Alice.EventHandler.Card;
using Alice.EventHandler.Character;
using Alice.EventHandler.Common;
using Alice.EventHandler.Item;
using Alice.EventHandler.QuestOutBattle;
using Alice.EventHandler.Tutorial;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.Mst;
using Alice.Model.QuestOutBattle;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.Common.Footer;
using Alice.View.Common.Header;
using Alice.View.Common.Popup;
using Alice.View.Deck;
using Alice.View.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using Alice.View.Gvg;
using Alice.Controller.MyPage;
using Alice.Controller.Card;
using Alice.Controller.Common;
using Alice.View.Tutorial;
using Alice.ControllerExtension.Tutorial;
using Alice.Model.Character;
using Alice.Model.Item;

namespace Alice.Controller.QuestOutBattle{
	/// <summary>
	/// Implements the click, press, scroll-snap, stamina, AP-confirm and tutorial-spotlight handler
	/// interfaces so shared views can call back into it. The handlers read questUnitStandByModel,
	/// which stays null until Start has finished InitializeModel.
	/// </summary>
	public class QuestUnitStandByController : BaseQuestOutBattleController,
		IQuestApConfirmEventHandler,
	IQuestUnitStandByEventHandller,
	IStaminaRecoverEventHandler,
	ITutorialQuestUnitStandByEventHandller,
	IBeforeQuestTutorialCharacterSpotlightEventHandler,
	IBeforeQuestTutorialStartButtonSpotlightEventHandler,
	ICardViewClickEventHandler,
	ICardViewPressEventHandler,
	ICharacterPartsClickEventHandler,
	ICharacterPartsPressEventHandler,
	IItemPartsClickEventHandler,
	IScrollSnapEventHandler {
		[SerializeField]	QuestUnitStandByHeading questUnitStandByHeading;
		[SerializeField] private QuestUnitReward questUnitReward;
		[SerializeField] private QuestSelectDeckScrollView questSelectDeckScrollView;
		[SerializeField] private ScrollSnapSelector scrollSnapSelector;
		[SerializeField] private DeckSetConfirmPopUpParts deckSetConfirmPopUpParts;
		/// <summary>
		/// At most one of the start buttons is active at a time after a scroll update:
		/// OnScrollSnapUpdateIndex enables this one only when the focused cell maps to a positive
		/// deck id.
		/// </summary>
		[SerializeField] private GameObject startOnButton;
		[SerializeField] private GameObject startOffButton;
		[SerializeField] private GameObject tutorialStartOnButton;
		[SerializeField] private TutorialControllerExtension tutorialControllerExtension;
		/// <summary>
		/// Shown in place of the scroll view for tutorial users, and filled with the first deck
		/// whose IsGvg is true.
		/// </summary>
		[SerializeField] private QuestSelectDeckList questSelectDeckListForTutorial;
		[SerializeField] private GameObject jobPartsForTutorial;

		/// <summary>
		/// Assigned once through InitializeModel's callback in Start; every later handler reads or
		/// mutates this same instance.
		/// </summary>
		QuestUnitStandByModel questUnitStandByModel;

		// 前後シーン遷移を通して初期データを受け取るための変数
		int initialQuestStageMstId = 0;
		/// <summary>
		/// None means no start type was handed over, and Start then falls back to CreateBattle.
		/// </summary>
		QuestStartType initialQuestStartType = QuestStartType.None;
		int initialBattleNum = 0;
		int initialQuestDataId = 0;
		bool initialIsEventQuest = false;

		//自動で前のシーンに戻るかのフラグを返す
		protected override bool IsAutoTransition {
			get{ return false; }
		}

		protected override bool IsPlayBgmCommon{
			get{ return false; }
		}

		/// <summary>
		/// Copies the handed-over values into the initial fields. A null argument or one of another
		/// type leaves the defaults, so Start uses SelectedData and CreateBattle instead. The
		/// values only take effect if this runs before Start reads them.
		/// </summary>
		public override void Initialize(BaseInitialData data)
		{
			InitialData initData = data as InitialData;
			if (initData == null) {
				return;
			}

			this.initialQuestStageMstId = initData.questStageMstId;
			this.initialQuestStartType = initData.questStartType;
			this.initialBattleNum = initData.battleNum;
			this.initialQuestDataId = initData.questDataId;
			this.initialIsEventQuest = initData.isEventQuest;
		}

		//各遷移先で共通で読まれる処理はここで行う
		protected override void Awake(){
			// Picks the back-navigation target from the stored map group before base.Awake runs;
			// any other group keeps the inherited ViewBackType.
			QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
			if(questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse){
				ViewBackType = BackType.QuestCollapse;
			}else if(questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred){
				ViewBackType = BackType.QuestHatred;
			}else if(questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real){
				ViewBackType = BackType.QuestReal;
			}
			base.Awake();
		}

		/// <summary>
		/// Runs as Unity's coroutine Start: it shows the transition mask, resolves the parameters,
		/// waits for the model, builds the view, starts the tutorial if needed and finally plays
		/// the transition-in animation.
		/// </summary>
		IEnumerator Start() {
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

			int questAreaMstId = SelectedData.QuestAreaMstId;
			// A stage id of zero or below means none was passed, so the selection stored in
			// SelectedData is used; for example, initial 0 with a stored 1203 gives 1203.
			int questStageMstId = this.initialQuestStageMstId <= 0 ? 
				SelectedData.QuestStageMstId : this.initialQuestStageMstId;
			QuestStartType questStartType = this.initialQuestStartType == QuestStartType.None 
				? QuestStartType.CreateBattle : this.initialQuestStartType;
			int battleNum = this.initialBattleNum;
			int questDataId = this.initialQuestDataId;
			bool isEventQuest = this.initialIsEventQuest;

			// Only in the editor, a quest not flagged as an event is re-derived from the selected
			// map type; on devices the handed-over flag is kept.
			if (Application.isEditor && !isEventQuest) {
				isEventQuest = SelectedData.QuestMapType == QuestMapType.Event;
			}

			// Waits until the callback has assigned questUnitStandByModel, because InitializeView
			// and the tutorial both read it.
			yield return this.StartCoroutine(this.InitializeModel(questAreaMstId, questStageMstId, questStartType,
				isEventQuest, battleNum, questDataId, (model) =>
				{
					this.questUnitStandByModel = model;
				}));

			this.InitializeView(this.questUnitStandByModel);

			this.ExecuteIntroductionTutorial();

			// Waits for the end of the frame in which the views were set up before starting the
			// transition-in animation.
			yield return new WaitForEndOfFrame();
			this.StartTransitionInAnimation();
		}

		/// <summary>
		/// Issues four asynchronous requests at once, each reporting back through its own flag, and
		/// waits for all of them. It then merges characters and weapon special effects into the
		/// decks and passes the built model to callback. If one request never reports, for example
		/// a stage request routed to extension.OnError, the wait does not end and callback is not
		/// invoked.
		/// </summary>
		IEnumerator InitializeModel(int questAreaMstId,
			int questStageMstId,
			QuestStartType questStartType,
			bool isEventQuest,
			int battleNum,
			int questDataId,
			Action<QuestUnitStandByModel>callback)
		{
			bool hasFinishedGetUserModel = false;
			UserModel userModel = null;
			extension.GetUserModel((model) =>
				{
					userModel = model;
					hasFinishedGetUserModel = true;
				});

			bool hasGotDeckModel = false;
			List<DeckModel> deckModelList = new List<DeckModel>();
			extension.GetDeckModelList((list)=>
			{
				deckModelList = list;
				hasGotDeckModel = true;
			});

			bool hasGotCharacterModel = false;
			List<CharacterModel> characterModelList = new List<CharacterModel>();

			extension.GetCharacterModelList((list)=>{
				characterModelList = list;
				hasGotCharacterModel = true;
			});
			bool hasGotStageAllData = false;
			QuestFirstClearRewardModel questFirstClearRewardModel = null;
			QuestJoinRewardModel questJoinRewardModel = null;
			List<QuestDropRewardModel> questDropRewardModelList = null;
			List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel = null;
			QuestStageRewardModel questStageRewardModel = null;
			List<int> bonusDeckList = null;
			int totalPowerThreshold =0;
			// Copies each part of the stage response into the locals and sets the flag only after
			// all of them are assigned.
			AGGetStageDataRes.GetStageAllData(questStageMstId, questAreaMstId, (AGGetStageDataRes.GetStageAllDataContainer res) =>
				{
					questFirstClearRewardModel = res.QuestFirstClearRewardModel;
					questJoinRewardModel = res.QuestJoinRewardModel;
					questDropRewardModelList = res.QuestDropRewardModelList;
					questUnitCardBonusRewardModel = res.QuestUnitCardBonusRewardModelList;
					totalPowerThreshold = res.TotalPower;
					questStageRewardModel = res.model;
					bonusDeckList=res.bonusDeckList;
					hasGotStageAllData = true;

				}, extension.OnError
			);

			// The order in which the four replies arrive does not matter; the wait ends only when
			// every flag is true.
			yield return new WaitUntil(() => hasFinishedGetUserModel && hasGotStageAllData && hasGotDeckModel && hasGotCharacterModel);

			// Each repository call returns the list used from then on, so the special-effect pass
			// runs on the decks that already carry their characters.
			deckModelList = AriesSingleton<DeckModelRepository>.Instance.SetCharacterToDeckList(deckModelList, characterModelList);
			deckModelList = AriesSingleton<DeckModelRepository>.Instance.SetWeaponSpecialEffectToDeckList(deckModelList,bonusDeckList);
			// Built for the pre-battle view; its story type later decides in
			// TransitionToQuestScene whether a scenario or poem plays before battle.
			QuestScenarioModel questScenarioModel = AriesSingleton<QuestScenarioModelFactory>.Instance.Create(QuestViewType.Pre, questStageMstId, characterModelList);

			callback(AriesSingleton<QuestUnitStandByModelFactory>.Instance.Create(questAreaMstId,
				questStageMstId,
				questStartType,
				isEventQuest,
				battleNum,
				questDataId,
				totalPowerThreshold,
				userModel,
				questFirstClearRewardModel,
				questJoinRewardModel,
				questDropRewardModelList,
				questStageRewardModel,
				deckModelList,
				questScenarioModel,
				questUnitCardBonusRewardModel));

		}

		/// <summary>
		/// Tutorial users get the single fixed deck list and everyone else gets the scroll-snap
		/// selector and deck scroll view. Rewards, heading and quest header are set up in both
		/// cases.
		/// </summary>
		void InitializeView(QuestUnitStandByModel questUnitStandByModel)
		{
			if (this.questUnitStandByModel.UserModel.IsTutorial())
			{
				DeckModel tutorialDeckModel = questUnitStandByModel.DeckModelList.FirstOrDefault(model => model.IsGvg);
				this.questSelectDeckListForTutorial.SetDeckDataForTutorial(tutorialDeckModel);
				this.questSelectDeckListForTutorial.gameObject.SetActive(true);
			}
			else
			{
				// 違和感回避モードの場合は「もう編成しない」ダミーデッキを追加
				bool isDozenMode = questUnitStandByModel.DeckModelList.Count() == 15;
				// With exactly 15 decks the cell count equals the deck count; otherwise one cell
				// is added, so 4 decks give 5 cells. The selector starts on the model's
				// SelectedDeckIndex.
				int scrollSnapCellNum = isDozenMode ? questUnitStandByModel.DeckModelList.Count() : questUnitStandByModel.DeckModelList.Count() + 1;
				this.scrollSnapSelector.InitScrollSnapSelector(scrollSnapCellNum, 1, questUnitStandByModel.SelectedDeckIndex, 0);

				List<AliceQuestAreaGroupMstModel> aliceQuestAreaGroupMstList = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(questUnitStandByModel.QuestAreaMstId);
				this.questSelectDeckScrollView.SetInitializeView(questUnitStandByModel.DeckModelList,
					aliceQuestAreaGroupMstList, questUnitStandByModel.QuestUnitCardBonusRewardModel, isDozenMode);
			}	
			
			this.questUnitReward.Initialize(questUnitStandByModel);
			this.questUnitStandByHeading.Initialize(questUnitStandByModel.AliceQuestAreaMstModel, questUnitStandByModel.QuestStageMstModel);

			this.InitializeQuestHeader();
		}

		/// <summary>
		/// Covers the screen with the scene mask while QuestStart runs its checks.
		/// </summary>
		public void OnClickStartButton()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
			this.StartCoroutine(QuestStart());
		}

		IEnumerator QuestStart()
		{
			// Non-event quests pass the wait at once; event quests wait until CheckQuestEvent
			// answers.
			bool canStartQuest = true;
			if (questUnitStandByModel.IsEventQuest)
			{
				canStartQuest = false;
				api.CheckQuestEvent(questUnitStandByModel.QuestStageMstId, (success, msg) =>
				{
					canStartQuest = true;
				});
			}

			yield return new WaitUntil(() => canStartQuest);

			// 総合力のバリデートを行う
			string message = questUnitStandByModel.ValidateTotalPower;
			// A non-empty message means the stage's total-power check failed. The mask is lifted
			// and the text is shown in an OK popup, which ends this start attempt.
			if (!String.IsNullOrEmpty(message))
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
				this.OnShowPopup(BaseController.CommonOKPopupName, new GeneralPopupView.InitData(message), null);
				yield break;
			}


			// スタミナのバリデートを行う
			message = extension.ValidateStamina(questUnitStandByModel.UserModel, questUnitStandByModel.QuestStageMstModel);
			// Any stamina message opens the AP confirm popup instead of showing the message text.
			if (!String.IsNullOrEmpty(message))
			{
				this.ShowApConfirmPopup();
				yield break;
			}
				
			// When confirmation is needed, the transition runs only from the OK action of a
			// question popup naming MatchCharacterText. The mask is hidden so the popup can be
			// answered.
			if (!questUnitStandByModel.IsNecessaryConfirm)
			{
				TransitionToQuestScene();
			}
			else
			{
				System.Action okAction = () =>
				{
					this.TransitionToQuestScene();
				};
				string popupText = string.Format(QuestOutBattleDefine.notMatchCharacter,
					questUnitStandByModel.MatchCharacterText);
				GeneralPopupView.InitData data = new GeneralPopupView.InitData(popupText, okAction);
				BaseController.Instance.OnShowPopup(BaseController.CommonQuestionPopupName, data, null);
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

			}
		}

		/// <summary>
		/// Last step before leaving the screen: it clears cached deck records if the used deck
		/// changed and stores the lobby character. It then takes one of three routes: join the
		/// battle directly, play a pre-battle scenario or poem, or create the battle.
		/// </summary>
		void TransitionToQuestScene() {
			//デッキ情報を更新する必要があれば削除する
			if(questUnitStandByModel.HasModifiedUseDeckModel)
			{
				// Removes every DeckDataRecord, not only the one for the used deck.
				AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
			}

			// バトルスタートのためのデータを保持しておく
			int deckDataId = questUnitStandByModel.SelectedDeckModel.DeckDataId;
			int questStageMstId = questUnitStandByModel.QuestStageMstId;

			// マイページで使うロビー用のキャラクターを選択したキャラクターに設定する
			AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetSelectedCharacterDataId(questUnitStandByModel.SelectedDeckModel.CharacterDataId);

			// 合流時には直接遷移する
			if (questUnitStandByModel.QuestStartType == QuestStartType.JoinBattle)
			{
				// Joining skips the area bookmark, header hiding and story checks, and passes the
				// battle number and quest data id straight on.
				this.extension.TransitionToQuestSceneAsJoinBattle(questStageMstId, questUnitStandByModel.BattleNum,questUnitStandByModel.QuestDataId, deckDataId);
				return;
			}

			if (questUnitStandByModel.QuestStartType == QuestStartType.CreateBattle && !questUnitStandByModel.IsEventQuest)
			{
				// Only newly created non-event battles record their area for the area menu.
				AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetLastAreaMstIdForDisplayAreaMenu(questUnitStandByModel.QuestAreaMstId);
			}

			SingletonMonoBehaviour<HeaderCanvas>.Instance.SetActive(false);
			SingletonMonoBehaviour<FooterCanvas>.Instance.SetActive(false);

			bool isClear = AriesSingleton<QuestAliceStageDataModelRepository>.Instance.IsStageClearByQuestStageMstId(questStageMstId);
			bool isSkipped = false;

			//シナリオスキップ遷移用のギミック
			//getでなくget<>を使い、null時にデフォルトで生成させるようにしている
			PoemSkipConfigValue value = StoredValueBase.GetValue<PoemSkipConfigValue>();
			if (!ReferenceEquals (value, null)) {
				isSkipped = value.isSkip;
			}
	
			// The story plays unless the stage is already cleared and skipping is on. An uncleared
			// stage always plays it; a cleared stage plays it only when the skip flag is false.
			if (!isClear || (isClear && !isSkipped))
			{
				// Story types other than Scenario and Poem fall out of the switch and go on to
				// create the battle below.
				switch (questUnitStandByModel.QuestScenarioModel.QuestStoryType)
				{
					// ストーリー系の表示を行うかどうかの判定
					case QuestStoryType.Scenario:
						extension.TransitionToScenarioSceneWhenPreBattle(questUnitStandByModel.QuestScenarioModel.ScenarioStoryIndex, questStageMstId, deckDataId, false);
						return;
					case QuestStoryType.Poem:
						extension.TransitionToPoemSceneWhenPreBattle(questUnitStandByModel.QuestScenarioModel.PoemStoryIndex, questStageMstId, deckDataId);
						return;
				}
			}

			// Reached when no story plays: either the stage is cleared with skipping on, or the
			// story type has no case above.
			extension.TransitionToQuestSceneAsCreateBattle(questStageMstId, deckDataId, questUnitStandByModel.IsEventQuest);
		}

		/// <summary>
		/// Shows the stage's round rewards from the model in a popup.
		/// </summary>
		public void OnClickRewardDetailButton()
		{
			this.OnShowPopup("StageRoundRewardPopup",
				new StageRoundRewardPopup.InitData(questUnitStandByModel.QuestStageRewardModel), null);
		}

		/// <summary>
		/// Combines the stage's card bonus rewards, the full card master and the given deck in the
		/// special-effect popup.
		/// </summary>
		public void OnClickWeaponSpecialEffectButton(DeckModel deckModel)
		{
			OnShowPopup("WeaponSpecialEffectListPopup",
				new	WeaponSpecialEffectPopupView.InitData(
					questUnitStandByModel.QuestUnitCardBonusRewardModel,
					GetCardMst(),
					deckModel)
				, null);
		}

		/// <summary>
		/// Shows the model's currently selected deck, not the deckModel argument.
		/// </summary>
		public void OnClickDeckDetailButton(DeckModel deckModel)
		{
			OnShowPopup("DeckSetConfirmPopUpParts",
				new	DeckSetConfirmPopUpParts.InitData(questUnitStandByModel.SelectedDeckModel)
				, null);
		}

		/// <summary>
		/// Maps the focused cell to a deck id through the scroll view. A non-positive id shows the
		/// disabled start button and keeps the previous selection in the model. For example, id 0
		/// switches start off and leaves the selection unchanged, while id 37 switches start on and
		/// selects deck 37.
		/// </summary>
		public void OnScrollSnapUpdateIndex(int horizontalIndex, int verticalIndex, GameObject view)
		{
			int deckDataId = questSelectDeckScrollView.GetDeckListNum(horizontalIndex);

			startOnButton.SetActive(deckDataId > 0);
			startOffButton.SetActive(deckDataId <= 0);

			// 有効なデッキ以外を指している場合にはデフォルト値を使用する
			if (0 < deckDataId)
			{
				questUnitStandByModel.SelectDeckByDeckDataId(deckDataId);
			}
		}

		/// <summary>
		/// With enough coin it recovers stamina through the API; the callback refreshes the model's
		/// user data and the header, shows the finished message and hides the mask. Without enough
		/// coin it goes to the item shop.
		/// </summary>
		public void OnClickStaminaRecoverButton(bool isEnoughCoin, PopupView popupView)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
			this.OnHidePopup(popupView);
			if (isEnoughCoin)
			{
				System.Action apiCallback = () =>
				{
					
					GeneralPopupView.InitData data = new GeneralPopupView.InitData(QuestOutBattleDefine.finishStaminaRecoverText);

					questUnitStandByModel.UpdateUserModel();
					UpdateHeaderUserData();

					this.OnShowPopup(BaseController.CommonOKPopupName, data);

					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);


				};

				this.api.SetStaminaRecover(apiCallback);
			}
			else{
				extension.TransitionToItemShopTopScene();
			}
		}

		/// <summary>
		/// Saves the stage and deck ids to Kvs as TutorialQuestData, then plays the pre-battle
		/// scenario with the last flag set to true. The checks in QuestStart are not run on this
		/// path.
		/// </summary>
		public void OnClickTutorialStartButton()
		{
			// バトルスタートのためのデータを保持しておく
			int deckDataId = questUnitStandByModel.SelectedDeckModel.DeckDataId;
			int questStageMstId = questUnitStandByModel.QuestStageMstId;

			TutorialQuestData tutorialQuestData = new TutorialQuestData(questStageMstId, deckDataId);
			AriesSingleton<Kvs>.Instance.SetData(tutorialQuestData);

			this.extension.TransitionToScenarioSceneWhenPreBattle(questUnitStandByModel.QuestScenarioModel.ScenarioStoryIndex, questStageMstId, deckDataId, true);
		}

		//チュートリアルの最後に遷移した場合に呼ばれる
		void ExecuteIntroductionTutorial ()
		{
			// Keeps the scene mask on for one second so the spotlight size change can show. It
			// then lights the whole screen and queues four conversation lines with the first
			// argument alternating 1 and 2; the second line fires the character spotlight and the
			// fourth the start-button spotlight.
			if (questUnitStandByModel.UserModel.IsTutorial()) {

				// 一時中断状態だった場合に、画像を読み込みマスクが外されるまでの時間分マスクを表示して、
				// スポットライトのサイズ変更が反映されるようにする。
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
				this.StartCoroutine(this.HideSceneMask(1.0f));

				// 最初の会話はスポットライトを消して全体を照らす。
				tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(null, false);

				List<TutorialConversationData> introduceTutorialEventList = new List<TutorialConversationData>();
				introduceTutorialEventList.Add (new TutorialConversationData (1, "在一部分的物語之中", TutorialConversationEventType.none, 0));
				introduceTutorialEventList.Add (new TutorialConversationData (2, "選擇的物語和戰鬥中所使用的角色如果一致", TutorialConversationEventType.beforeQuestTutorialCharacterSpotlightEvent, 0));
				introduceTutorialEventList.Add (new TutorialConversationData (1, "將能看見特別的劇本！", TutorialConversationEventType.none, 0));
				introduceTutorialEventList.Add (new TutorialConversationData (2, "由於第一章第一節只是用來測試您的，就算角色不一致也能讓您看到劇本！", TutorialConversationEventType.beforeQuestTutorialStartButtonSpotlightEvent, 0));
				tutorialControllerExtension.SetTutorialConversation (introduceTutorialEventList, null, 325f, false);
			}
		}

		private IEnumerator HideSceneMask(float time)
		{
			yield return new WaitForSeconds(time);

			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
		}

		/// <summary>
		/// Fired by the second conversation line; it narrows the full-screen lighting to the job
		/// parts object.
		/// </summary>
		public void ExecuteBeforeQuestTutorialCharacterSpotlightEvent ()
		{
			List<Transform> transforms = new List<Transform> ();
			transforms.Add (jobPartsForTutorial.transform);
			tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs (transforms, false);
		}

		/// <summary>
		/// Fired by the last conversation line; it moves the spotlight to the tutorial start
		/// button.
		/// </summary>
		public void ExecuteBeforeQuestTutorialStartButtonSpotlightEvent ()
		{
			List<Transform> transforms = new List<Transform> ();
			transforms.Add (tutorialStartOnButton.transform);
			tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs (transforms, false);
		}

		/// <summary>
		/// Goes back to my page with no my-page tutorial type set.
		/// </summary>
		public void OnRecoverWithCleaningButtonClicked(){
			var initData = new MyPageController.InitialData();
			initData.myPageTutorialType = MyPageController.MyPageTutorialType.None;
			OnTransitionSceneStart<MyPageController>(nameof(AppDefine.SceneType.Mypage), initData, null, TransitionTime);
		}

		public void OnRecoverWithCoinButtonClicked(){
			// Passes the user's current coin and the configured coin cost of a stamina recovery to
			// the recover popup.
			ShowStaminaRecoverPopup(questUnitStandByModel.UserModel.Coin, questUnitStandByModel.UserConfigModel.StaminaRecoverCoin);
		}

		/// <summary>
		/// Pressing a character opens its details only after the tutorial is completed.
		/// </summary>
		public override void OnPressCharacter(CharacterModel characterModel){
			if(questUnitStandByModel.UserModel.IsTutorialCompleted()){
				base.OnPressCharacter(characterModel);
			}
		}
		/// <summary>
		/// A card id of 0 is ignored. Weapon, protector and art cards open the card detail scene
		/// additively with isLimitStory set, and every other type opens the common object detail
		/// popup.
		/// </summary>
		public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null){
			if(cardMstId == 0) return;
			CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
			if(cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art){
				CardDetailController.InitialData cardDetailInitData = new CardDetailController.InitialData{
					cardMstId = cardMstId,
					cardDataId = cardDataId,
					isAdditive = true,
					isLimitStory = true,
				};
				OnAliveTransitionSceneStart<CardDetailController>(nameof(AppDefine.SceneType.CardDetail), cardDetailInitData, TransitionTime);
			}else{
				OnShowPopup(BaseController.CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData{cardModel = cardModel});
			}
		}
		/// <summary>
		/// Loads all card master rows and passes them to CheckMasterInfo before returning them.
		/// </summary>
		protected IEnumerable<CardMstModel> GetCardMst(){
			IEnumerable<CardMstModel> cardMst = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			this.CheckMasterInfo(cardMst);
			return cardMst;
		}

		/// <summary>
		/// The two constructors cover the two start modes: creating a battle, with an event flag,
		/// or joining one, with a battle number and quest data id. Fields a constructor leaves
		/// unset keep their defaults, which Initialize copies and Start then replaces with its own
		/// fallbacks.
		/// </summary>
		public class InitialData : BaseInitialData {
			public int questStageMstId;
			public QuestStartType questStartType;
			public int battleNum;
			public int questDataId;
			public bool isEventQuest;

			public InitialData(int questStageMstId, bool isEventQuest)
			{
				this.questStageMstId = questStageMstId;
				this.questStartType = QuestStartType.CreateBattle;
				this.isEventQuest = isEventQuest;
			}

			public InitialData(int questStageMstId, int battleNum, int questDataId)
			{
				this.questStageMstId = questStageMstId;
				this.questStartType = QuestStartType.JoinBattle;
				this.battleNum = battleNum;
				this.questDataId = questDataId;
			}
		}

		/// <summary>
		/// Immutable holder for the stage reward parts and the total-power value, readable only
		/// through the getters below.
		/// </summary>
		public struct GetStageDataContainer {
			private QuestFirstClearRewardModel questFirstClearRewardModel;
			private QuestJoinRewardModel questJoinRewardModel;
			private List<QuestDropRewardModel> questDropRewardModelList;
			private List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel;
			private int totalPower;

			public GetStageDataContainer(QuestFirstClearRewardModel questFirstClearRewardModel,
				QuestJoinRewardModel questJoinRewardModel,
				List<QuestDropRewardModel> questDropRewardModelList,
				List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel,
				int totalPower)
			{
				this.questFirstClearRewardModel = questFirstClearRewardModel;
				this.questJoinRewardModel = questJoinRewardModel;
				this.questDropRewardModelList = questDropRewardModelList;
				this.questUnitCardBonusRewardModel = questUnitCardBonusRewardModel;
				this.totalPower = totalPower;
			}

			public QuestFirstClearRewardModel QuestFirstClearRewardModel {
				get{ return questFirstClearRewardModel; }
			}

			public QuestJoinRewardModel QuestJoinRewardModel {
				get{ return questJoinRewardModel; }
			}

			public List<QuestDropRewardModel> QuestDropRewardModelList {
				get{ return questDropRewardModelList; }
			}

			public List<QuestUnitCardBonusRewardModel> QuestUnitCardBonusRewardModelList {
				get{ return questUnitCardBonusRewardModel; }
			}

			public int TotalPower {
				get{ return totalPower; }
			}
		}
	}
}
