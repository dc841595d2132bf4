/*
 * Builds and drives the quest result screen. Start shows a transition mask and stops all BGM, then
 * picks the background. It loads a QuestResultModel in one of two ways: the tutorial-result API
 * when both the stage and character ids are positive, or the regular result API plus the avatar
 * card otherwise. It then plays the transition-in and fills the view. Start reads the ids that
 * Initialize stores, so Initialize has to run first. After that, the OK, follow and release
 * handlers work on the loaded model, and ExcuteQuestResultTutorial plays either a scripted
 * tutorial conversation or the energy-saving mini tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Aries.Common;
using Alice.Config;
using Alice.AssetBundle.Background;
using Alice.AssetBundle.Card;
using Alice.Controller.Common;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.QuestOutBattle;
using Alice.EventHandler.Tutorial;
using Alice.Model;
using Alice.Model.Card;
using Alice.Model.NavigatorTalk;
using Alice.Model.QuestOutBattle;
using Alice.View.QuestOutBattle;
using Alice.View.Tutorial;
using Alice.Manager.Common;
using Alice.Config.Tutorial;
using Alice.Data;
using Alice.View.Common;
using Alice.Data.OptionSetting;
using RenvaNix.Core.Common;
using Alice.Manager.Bgm;
using RenvaNix.Core.Local;
using Alice.Data.Login;

namespace Alice.Controller.QuestOutBattle
{
	public class QuestResultController : BaseQuestOutBattleController
		, IQuestRelationshipButtonEventHandller
		, IQuestResultEffectEventHandller
		, IQuestResultTutorialEventHandller
        , IQuestResultOkButtonEventHandller
        , IMiniTutorialConversationPopupEventHandler
        , IMiniTutorialAButtonEventHandler
        , IMiniTutorialBButtonEventHandler
        , ITutorialMaskPartsEventHandler
	{
		/// <summary>
		/// Ids passed in from the previous scene. questStageMstId and characterMstId default to 0,
		/// and the screen runs in tutorial mode only when both are positive.
		/// </summary>
		public class InitialData : BaseInitialData
		{
			public int questDataId = 0;
			public int questStageMstId = 0;
            public int characterMstId = 0;

			public InitialData(int questDataId, int questStageMstId = 0, int characterMstId = 0)
			{
				this.questDataId = questDataId;
				this.questStageMstId = questStageMstId;
                this.characterMstId = characterMstId;
			}
		}

		[SerializeField, Header("画面設定")]
		QuestResultView questResultView = null;

        [Header("チュートリアル")]
        [SerializeField]
        TutorialControllerExtension tutorialControllerExtension = null;

        [Header("背景設定")]
        [SerializeField]
        SpriteRenderer[] backgroundSprite = null;

        [SerializeField]
        GameObject backgroundImage = null;

        [SerializeField]
        GameObject backGroundWithShader = null;

        /// <summary>
        /// Set by the callback in Start and null until the model load finishes, so every click
        /// handler assumes Start has already completed.
        /// </summary>
        QuestResultModel questResultModel = null;
		NavigatorTalkControllerExtension naviExtension = null;
		int initialQuestDataId = 0;
        int questStageMstId = 0;
        int characterMstId = 0;

        [SerializeField]
        GameObject pageFadeMask;

        /// <summary>
        /// Fixed screen settings: no automatic transition, no header, no footer and a black back
        /// type.
        /// </summary>
        protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		protected override bool IsViewHeader
		{
			get
			{
				return false;
			}
		}

		protected override bool IsViewFooter
		{
			get
			{
				return false;
			}
		}

		protected override BackType ViewBackType
		{
				get
			{
				return BackType.Black;
			}
		}

        protected override void Awake()
        {
            pageFadeMask.SetActive(true);
            base.Awake();
        }

        public override void Initialize(BaseInitialData data)
		{
			// If data is null or not an InitialData, the method returns early and all three ids
			// stay 0, which sends Start down the non-tutorial path with questDataId 0.
			InitialData initialData = data as InitialData;

			if(initialData == null)
			{
				return;
			}

			initialQuestDataId = initialData.questDataId;
            this.questStageMstId = initialData.questStageMstId;
            this.characterMstId = initialData.characterMstId;
        }

		IEnumerator Start()
		{
            SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
            BgmManager.StopBgmAll();
            // Works on a local copy, so the editor fallback below never overwrites
            // initialQuestDataId.
            int questDataId = initialQuestDataId;
            Debug.LogFormat("questDataId {0}", questDataId);

            // Only in the editor, an id of 0 or less is replaced by the last result id and stage
            // id kept in SelectedData.
            if (Application.isEditor && questDataId <= 0)
            {
                questDataId = SelectedData.LastResultQuestDataId;
                questStageMstId = SelectedData.QuestStageMstId;
            }
            
            // The background depends only on the stage id, so it is set up before any model is
            // loaded.
            SetupBackground(questStageMstId);

            // With neither a result id nor a stage id, a transition to the quest area menu is
            // requested.
            if (questDataId <= 0 && questStageMstId == 0)
            {
                OnTransitionSceneStart(Alice.Config.AppDefine.SceneType.QuestAreaMenu, true);
            }
            
            // Both ids must be positive for tutorial mode. For example, stage 5 with character 0
            // takes the regular path with questDataId.
            if (questStageMstId > 0 && characterMstId > 0)
            {
                yield return StartCoroutine(InitializeModelForTutorial(questStageMstId, characterMstId,
                    model =>
                    {
                        questResultModel = model;
                    }));
            }
            else
            {
                yield return StartCoroutine(InitializeModel(questDataId,
                   model =>
                   {
                       questResultModel = model;
                   }));
            }
            // Waits for the end of the frame after the model arrives and before the transition-in
            // starts.
            yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();

            //バトルのボスを倒した時、初クリアでなければ演出位置補正のため1秒引いてていもらう
            if (!questResultModel.QuestOutBattleEffectModel.DoStageFirstClear)
            {
                // First clears skip this one-second wait and go straight to InitializeView.
                yield return new WaitForSeconds(1);
            }

           InitializeView(questResultModel);
            
			yield break;
        }

        void SetupBackground(int questStageMstId)
        {
            // A stage id of 0 or less shows the static image and hides the shader background.
            // Otherwise the stage's background texture is loaded and assigned to every sprite
            // renderer in backgroundSprite. That load is not awaited, so the view can appear
            // before the sprite arrives.
            if (questStageMstId <= 0)
            {
                backgroundImage.SetActive(true);
                backGroundWithShader.SetActive(false);
            }
            else
            {
                // The lookup uses the field rather than the parameter. Start passes the same
                // value, so the two agree.
                QuestStageMstModel questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(this.questStageMstId);
                
                StartCoroutine(AriesSingleton<BackgroundAssetLoader>.Instance.LoadQuestBackgroundTexture(
                    questStageMstModel.BackgroundImageResourceName,
                    res =>
                    {
                        foreach (var Ispriteres in backgroundSprite)
                        {
                            Ispriteres.sprite = res;
                        }
                    }));
            }
        }

        /// <summary>
        /// Runs three steps in order, each polled with WaitUntil: the result API, then the avatar
        /// card stored on the model, then recording the map group when a new map was released. A
        /// callback that never fires leaves this coroutine waiting indefinitely. The finished model
        /// is handed over only through callback at the end.
        /// </summary>
        private IEnumerator InitializeModel(int questDataId, System.Action<QuestResultModel> callback)
		{
			QuestResultModel questResultModel = null;
			bool hasGotResult = false;

			api.GetResult(questDataId,
				(QuestResultModel model) =>
				{
					questResultModel = model;
					hasGotResult = true;
				});

			yield return new WaitUntil(() => { return hasGotResult; });

			//カードデータ取得処理
			bool hasGotCardModel = false;
			// The card request starts only after the result arrives, because its callback writes
			// into that result model.
			extension.GetAvatarCardModel(
				(CardModel model) =>
				{
					questResultModel.SetCardModel(model);
					hasGotCardModel = true;
				});
			yield return new WaitUntil(() => { return hasGotCardModel; });

			if(questResultModel.QuestOutBattleEffectModel.DoReleaseNewMap == true)
			{
				// Looks up the released map through the area's map id and stores its map group
				// locally via the extension.
				AliceQuestMapMstModel questMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questResultModel.QuestAreaMstModel.QuestMapMstId);
				extension.SetLocalMapGroupType(questMapMstModel.MapGroup);
			}

			if (questResultModel.ExistsFirstClearReward && questResultModel.FirstClearRewardModel.IsCharacter)
			{
				//キャラ獲得時のサウンド
			}
			callback(questResultModel);
		}

        /// <summary>
        /// The tutorial path makes one API call keyed by stage and character ids and skips the card
        /// and map-group steps of InitializeModel.
        /// </summary>
        private IEnumerator InitializeModelForTutorial(int questStageMstId, int characterMstId, System.Action<QuestResultModel> callback)
        {
            QuestResultModel questResultModel = null;
            bool hasGotResult = false;

            api.GetTutorialResult(questStageMstId, characterMstId,
                (QuestResultModel model) =>
                {
                    questResultModel = model;
                    hasGotResult = true;
                });

            yield return new WaitUntil(() => { return hasGotResult; });

            callback(questResultModel);
        }

        private void InitializeView(QuestResultModel questResultModel)
		{
			// Fills the view from the model, then opens the EnemyReward page with the full card
			// master list. The OK-button path passes null instead.
			questResultView.InitializeView(questResultModel);
			questResultView.ShowResultRewardByQuestResultViewType(QuestResultViewType.EnemyReward, GetCardMst());

            //ボスを倒さずにリザルトに行くことがあるから　ボスを倒したときのリザルトだけ上に移動のアニメーションさせる
            if (!this.questResultModel.QuestOutBattleEffectModel.DoStageFirstClear)
            {
                // Reads the field questResultModel rather than the parameter. Start passes the
                // same object, so the check matches.
                questResultView.SetQuestResultStartTransitionAnimation();
            }

        }


		//報酬個別で調べる。
		protected IEnumerable<CardMstModel> GetCardMst()
		{
			// Returns every card master row, after CheckMasterInfo has seen the whole list.
			var master = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			CheckMasterInfo(master);

			return master;
		}

		private void UpdateRelationship(QuestFriendModel questFriendModel)
		{
            // Both the model update and the view update run synchronously, so the scene mask is
            // shown and hidden within this one call.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
            questResultModel.UpdateQuestFriendModel(questFriendModel);
			questResultView.UpdateRelationship(questFriendModel);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
        }

        //リザルトのOKボタンハンドラー
        public void OnClickOkButton()
		{
			// Advances the screen by the model's NextViewType. EnemyReward and RoundReward open
			// that page. FriendList opens the friend list, or in tutorial mode jumps to the stage
			// menu instead. Any other value leaves the result scene, after the navigator clear
			// talk when this is a first clear.
			switch (questResultModel.NextViewType)
			{
				case QuestResultViewType.EnemyReward:
					questResultView.ShowResultRewardByQuestResultViewType(QuestResultViewType.EnemyReward, null);
					break;
				case QuestResultViewType.RoundReward:
					questResultView.ShowResultRewardByQuestResultViewType(QuestResultViewType.RoundReward, null);
					break;
				case QuestResultViewType.FriendList:

                    //チュートリアルでバトルしたときは、ステージ選択に遷移
                    if (questStageMstId > 0 && characterMstId > 0)
                    {

                        OnTransitionSceneStart(Alice.Config.AppDefine.SceneType.QuestStageMenu, true);
                    }
                    else
                    {
                        questResultView.ShowResultRewardByQuestResultViewType(QuestResultViewType.FriendList, null);
                    }

                    break;
				default:
                    // ネットワーク中は会話演出の前に遷移してしまうため会話演出が終わるまで待つ。
                    if (questResultModel.QuestOutBattleEffectModel.DoStageFirstClear)
                    {
                        // The navigator extension is fetched from the same GameObject only on this
                        // path and is kept in naviExtension.
                        naviExtension = GetComponent<NavigatorTalkControllerExtension>();
                        // まずはナビで初クリア演出
                        naviExtension.Initialize(NavigatorTalkType.MainQuestClear, questStageMstId);
                        // The scene transition is deferred until the navigator talk reports its
                        // end.
                        StartCoroutine(naviExtension.WaitEndNavigatorTalk(() =>
                        {
                            extension.TransitionFromResultScene(questResultModel.NextScene, questResultModel.IsEventQuest);
                        }
                        ));
                    }
                    else
					{
						extension.TransitionFromResultScene(questResultModel.NextScene, questResultModel.IsEventQuest);
					}
					break;
			}
		}

		/// <summary>
		/// フォローのハンドラー
		/// </summary>
		public void OnClickFollow(int userId)
		{
			// A None status registers a follow and a Followed status accepts one. Any other status
			// does nothing. Both API calls report back through UpdateRelationship.
			QuestFriendModel questFriendModel = questResultModel.GetQuestFriendDataModelByUserId(userId);

			switch (questFriendModel.QuestFriendDataModel.RelationshipType)
			{
				case Alice.Model.RelationShip.RelationShipStatusEnum.None:
					api.RegistFriendRelationAlice(questFriendModel, UpdateRelationship);
					break;
				case Alice.Model.RelationShip.RelationShipStatusEnum.Followed:
					api.AcceptFriendRelationAlice(questFriendModel, UpdateRelationship);
					break;
			}
		}

		/// <summary>
		/// フォロー解除ハンドラー
		/// </summary>
		public void OnClickRelease(int userId)
		{
			// Calls the delete API whatever the current relationship status is, and the result is
			// applied through UpdateRelationship.
			QuestFriendModel questFriendModel = questResultModel.GetQuestFriendDataModelByUserId(userId);

			// API通信
			api.SetDeleteRelationAlice(questFriendModel, UpdateRelationship);
		}

		//リザルトの報酬カードをおしたとき
		public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
		}

		//ボーナスエフェクトの再生が終わった時
		public void OnCompleteBonusEffect(){}


        /// <summary>
        /// クエストリザルトでのチュートリアル
        /// </summary>
        public void ExcuteQuestResultTutorial()
        {
            // In tutorial mode the method deletes the stored TutorialQuestData, clears the mask
            // parts and plays a seven-line conversation alternating between speakers 1 and 2. When
            // the conversation ends, the mask parts are destroyed. Without a
            // tutorialControllerExtension, nothing happens.
            if(questStageMstId > 0 && characterMstId > 0)
            {
                if (tutorialControllerExtension != null)
                {

                    //チュートリアル用のステージIDの保存データ削除　※チュートリアルのクエストが初回クリアされた時は削除されても削除されていなくても変わりはない
                    Aries.Common.AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.Delete<TutorialQuestData>();

                    //マジック処理　何故かチュートリアルマスクが表示されてしまう処理の後始末
                    tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(null, false);

                    List<TutorialConversationData> conversationDataList = new List<TutorialConversationData>();

                    conversationDataList.Add(new TutorialConversationData(1, "這次雖然撐過去了", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(2, "才剛開始物語的您還相當不成熟", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(1, "首先和在物語中相遇的人成為朋友", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(2, "戰鬥就全靠他們就行了！", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(1, "等到將來變強之後，才是真正的廝殺開始之時……", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(2, "屆時將邀請您到競技場", TutorialConversationEventType.none
                        , 0));
                    conversationDataList.Add(new TutorialConversationData(1, "請在那個時候來臨之前，繼續加油吧！", TutorialConversationEventType.none
                        , 0));


                    // The callback runs after the last line. The trailing 0.0f is passed as a
                    // zero-second value.
                    tutorialControllerExtension.SetTutorialConversation(conversationDataList, () =>
                    {
                        //会話終了後
                        tutorialControllerExtension.DestoryTutorialMaskParts();
                    }, 0.0f);
                }
            }
            else if (questResultModel.QuestOutBattleEffectModel.DoEnergySavingTutorial)
            {
                // The popup is shown only in the macOS or Windows editor, on Android or on iPhone,
                // and only while the current energy mode is not High. Any other platform, or High
                // mode, shows nothing.
                if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) && EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode != EnergyModeConfigValue.EnergyMode.High
                    || (Application.platform == RuntimePlatform.Android && EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode != EnergyModeConfigValue.EnergyMode.High
                    || Application.platform == RuntimePlatform.IPhonePlayer && EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode != EnergyModeConfigValue.EnergyMode.High))
                {
                    var initData = MiniTutorialControllerExtension.SetupMiniTutorial(Alice.Model.Tutorial.MiniTutorialType.EnergeSavingTutorial);
                    // SetupMiniTutorial may return null, and in that case no popup opens.
                    if (initData != null)
                    {
                        // 省エネモードチュートリアル表示
                        OnShowPopup<MiniTutorialPopupParts.InitData>(nameof(MiniTutorialPopupParts), initData);
                    }
                }
            }
        }


        /// <summary>
        /// ミニチュートリアルの会話が終了したとき
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            // Closes the popup opened for the mini tutorial once its conversation ends.
            OnHidePopup(popupList.Popup);
        }


        /// <summary>
        /// チュートリアル後の省エネ設定がOKだった場合
        /// 魔王『クロノウェント』　戦闘開始時　で省エネチュートリアルが有効
        /// </summary>
        public void OnMiniTutorialAButtonClicked()
        {
            // A new config object is filled in: editor and Android get Low, iPhone gets High, and
            // any other platform keeps the object's default. It is then saved, and FPS and
            // resolution are reapplied so the new mode takes effect.
            var energyModeConfigValue = new EnergyModeConfigValue();

            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            {
                energyModeConfigValue.currentEnergyMode = EnergyModeConfigValue.EnergyMode.Low;
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                energyModeConfigValue.currentEnergyMode = EnergyModeConfigValue.EnergyMode.Low;
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                energyModeConfigValue.currentEnergyMode = EnergyModeConfigValue.EnergyMode.High;
            }

            EnergyModeConfigValue.SetEnergyModeConfigValue(energyModeConfigValue);

            SingletonMonoBehaviour<FPSConfig>.Instance.SetFPS();
            ResolutionManager.SetResolution(null);
        }


        /// <summary>
        /// チュートリアル後の省エネ設定の保存のタイミングはないので何もしない
        /// </summary>
        public void OnMiniTutorialBButtonClicked()
        {

        }
    }
}
