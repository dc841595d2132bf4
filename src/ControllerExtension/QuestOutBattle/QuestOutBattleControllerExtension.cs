/*
 * Backs the out-of-battle quest screens by loading data, changing scenes and opening popups from
 * one MonoBehaviour. Data getters start repository coroutines or call static API wrappers, build
 * view models from the results through factories, and pass them to the caller's callback. Server
 * errors go to OnError, which shows an error popup and returns to the quest menu. Transition
 * methods first write quest choices (map type, area id, join flag, last result id) into the local
 * stored-data repository and then ask BaseController to switch scenes; the restart and result
 * paths later read those stored values back. Starting a battle runs as a coroutine that waits on
 * each API callback in turn: join-friend setting or unit check, then stage init or join, then push
 * registration, then the scene change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using Alice.View.Common.Popup;
using Alice.Model.User;
using Alice.Net.Http.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.QuestOutBattle;
using Alice.Controller.QuestOutBattle;
using Alice.Config.QuestMenu;
using Aries.Common;
using Alice.Manager.Common;
using Alice.Manager.LocalPush;
using Alice.Controller.Common;
using static Alice.Config.AppDefine;
using Alice.Net.Http.Deck;
using Alice.Model.Deck;
using Alice.AssetBundle.Character;
using Alice.Model.Character;
using Alice.AssetBundle.Item;
using Alice.Model.Item;
using Alice.Model.Card;
using Alice.Data.OptionSetting;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Item;
using Alice.Net.Http.Clean;
using Aries.Http;
using Alice.Net.Http.QuestOutBattle;
using Alice.Controller.QuestBattle;
using Alice.Controller.Poem;

namespace Alice.ControllerExtension.QuestOutBattle
{
    /// <summary>
    /// Coroutines started here run on this component, so Unity stops them if the component is
    /// destroyed or its GameObject is deactivated.
    /// </summary>
    public class QuestOutBattleControllerExtension : MonoBehaviour
	{
        /// <summary>
        /// Helper component on the same GameObject that sends the join-friend and unit-check
        /// requests; it is set in Awake, so methods that use it rely on Awake having run first.
        /// </summary>
        protected QuestOutBattleControllerApiExtension api;

        private void Awake()
        {
            // Reuses a helper already attached to the GameObject and adds one only when none is
            // found, so a single instance serves this component.
            this.api = this.gameObject.GetComponent<QuestOutBattleControllerApiExtension>();
            if (this.api == null)
            {
                this.api = this.gameObject.AddComponent<QuestOutBattleControllerApiExtension>();
            }
        }

        /// <summary>
        /// Loads the user model through a repository coroutine and passes it on unchanged; request
        /// errors go to OnError.
        /// </summary>
        public void GetUserModel(Action<UserModel> callback)
		{
            StartCoroutine(
                UserModelRepository.Instance.GetUserData((UserModel model) =>
                {
                    callback(model);
                },
                OnError)
            );
		}

        /// <summary>
        /// The caller chooses which map group gets the release effect, and that group type is
        /// passed to the factory together with the raw map data.
        /// </summary>
        public void GetMapModelList(QuestMapGroupType doReleaseEffectMapGroupType, Action<List<QuestMapModel>> callback)
        {
            StartCoroutine(
                QuestMapDataModelRepository.Instance.GetModelList((list) =>
                {
                    callback(QuestMapModelFactory.Instance.CreateList(list, doReleaseEffectMapGroupType));
                },
                OnError)
            );
        }

        /// <summary>
        /// Passes the repository's four results straight through: hard-mode availability, the
        /// forced-area-release flag, the area list and the area movie data.
        /// </summary>
        public void GetAreaDataModelList(int questMapMstId, Action<bool, bool, List<QuestAreaDataModel>, QuestAreaMovieDataModel> callback)
		{
            StartCoroutine(
                QuestAreaDataModelRepository.Instance.GetModelListByQuestMapMstId(questMapMstId, (canHardMode, enableForceAreaRelease, list, questAreaMovieDataModel) =>
                {
                    callback(canHardMode, enableForceAreaRelease, list, questAreaMovieDataModel);
                },
                OnError)
            );
		}

        public void GetStageDataModelList(int questAreaMstId, Action<List<QuestAliceStageModel>, bool, string> callback)
        {
            // The list is created per call and filled inside the success callback, so each request
            // hands its own list to the caller.
            List<QuestAliceStageModel> list = new List<QuestAliceStageModel>();

            Action<List<QuestAliceStageDataModel>, bool, string> successCallback = (questAliceStageDataModelList, canHardMode, boostCharacterName) =>
            {
                // Converts each stage data model into a view model, keeping the order in which the
                // repository returned them.
                foreach (QuestAliceStageDataModel model in questAliceStageDataModelList)
                {
                    list.Add(QuestAliceStageModelFactory.Instance.Create(model));
                }
                // Hard-mode availability and the boost character name from the repository are
                // forwarded along with the built list.
                callback(list, canHardMode, boostCharacterName);
            };

            StartCoroutine(
                QuestAliceStageDataModelRepository.Instance.GetModelListByQuestAreaMstId(questAreaMstId, successCallback, OnError)
            );
        }

        public void GetStageRewardDetail(int questStageMstId, Action<QuestStageRewardModel> callback)
        {
            // This request goes through the static API instead of a coroutine on this component.
            Action<QuestOutBattleApi.GetStageRewardRes> successCallback = (res) =>
            {
                // The response's stage id, clear count, completion status, stamp reward list and
                // next stamp reward are packed into one reward model.
                QuestStageRewardModel resultModel =
                    QuestStageRewardModelFactory.Instance.Create(res.questStageMstId, res.clearCount, res.completeStatus, res.stampRewardList, res.stampNextReward);
                callback(resultModel);
            };

            QuestOutBattleApi.GetStageReward(questStageMstId, successCallback, OnError);
        }

        public void GetStageData(int questStageMstId, Action<QuestUnitStandByController.GetStageDataContainer> callback)
        {
            // These are declared outside the callback and assigned inside it, so they only hold
            // data after the response has arrived.
            QuestFirstClearRewardModel firstClearRewardModel = null;
            QuestJoinRewardModel joinRewardModel = null;
            List<QuestDropRewardModel> dropRewardModelList = new List<QuestDropRewardModel>();
            List<QuestUnitCardBonusRewardModel> unitCardBonusRewardModelList = new List<QuestUnitCardBonusRewardModel>();

            Action<QuestOutBattleApi.GetStageDataRes> successCallback = (res) =>
            {
                firstClearRewardModel = QuestFirstClearRewardModelFactory.Instance.Create(res.stageData);
                // The join reward combines the next-reward data with the stage's completion flag
                // from the same response.
                joinRewardModel = QuestJoinRewardModelFactory.Instance.Create(res.stageNextReward, res.stageData.isStageRewardComplete);

                // A response may omit the drop list or the card-bonus list; a null list leaves the
                // matching model list empty instead of throwing.
                if (res.dropRewardList != null)
                {
                    foreach (var dropRewardListRecord in res.dropRewardList)
                    {
                        var dropRewardModel = QuestDropRewardModelFactory.Instance.Create(dropRewardListRecord);
                        dropRewardModelList.Add(dropRewardModel);
                    }
                }

                if (res.cardBonusRewardList != null)
                {
                    foreach (var unitCardBonusRewardRecord in res.cardBonusRewardList)
                    {
                        var unitCardBonusRewardModel = QuestUnitCardBonusRewardModelFactory.Instance.Create(unitCardBonusRewardRecord);
                        unitCardBonusRewardModelList.Add(unitCardBonusRewardModel);
                    }
                }
                // Besides the four reward parts, the container carries the stage's total power
                // threshold from the response stage data.
                var container = new QuestUnitStandByController.GetStageDataContainer(firstClearRewardModel, joinRewardModel, dropRewardModelList, unitCardBonusRewardModelList, res.stageData.totalPowerThreshold);
                callback(container);
            };

            QuestOutBattleApi.GetStageData(questStageMstId, successCallback, OnError);
        }

        public void GetBonusDeckList(int questAreaMstId, Action<List<int>> callback)
        {
            Action<GetBonusDeckRes> successCallBack = (res) =>
            {
                // Copies the returned deck id collection into a new List for the caller.
                callback(res.deckDataIdList.ToList());
            };
            DeckApi.GetBonusDeck(questAreaMstId, successCallBack, OnError);
        }

        public void GetDeckModelList(Action<List<DeckModel>> callback)
        {
            // No error handler is passed to this repository call, unlike the user and map getters.
            StartCoroutine(
                DeckModelRepository.Instance.GetDeckModelList((list) =>
                {
                    callback(list);
                })
            );
        }

        public void GetCharacterModelList(Action<List<CharacterModel>> callback)
		{
            StartCoroutine(
                CharacterModelRepository.Instance.GetCharacterModelList((list) =>
                {
                    callback(list);
                })
            );
		}

        public IEnumerator GetCharacterSpriteDictionary(int questMapMstId, List<CharacterModel> characterModelList, List<AliceQuestAreaGroupMstModel> aliceQuestAreaGroupMstModelList, Action<Dictionary<int, Sprite>> callback)
		{
            Dictionary<int, Sprite> dictionary = new Dictionary<int, Sprite>();

            int count = 0;
            // Collects each character id used by the area groups only once; without Distinct a
            // character shared by two groups would load twice, and the second Dictionary.Add would
            // throw on the duplicate key.
            List<int> characterUniqueIds = aliceQuestAreaGroupMstModelList.Select(model => model.CharacterUniqueId).Distinct().ToList();
            foreach (int characterUniqueId in characterUniqueIds)
            {
                // count is the number of sprite loads still pending. It goes up before each id,
                // drops again at once when the user has no such character, and drops in each load
                // callback. Example: ids A, B, C with B not owned: A raises it to 1, B goes to 2
                // and back to 1, C raises it to 2, and the two callbacks bring it to 0.
                count++;

                var characterModel = characterModelList.Where(model => model.CharacterUniqueId == characterUniqueId).FirstOrDefault();
                if (characterModel == null)
                {
                    count--;
                    continue;
                }

                // Each sprite loads in its own coroutine, so the loads overlap and the dictionary
                // fills in completion order.
                StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterSSprite(characterModel, (model, sprite) =>
                {
                    dictionary.Add(model.CharacterUniqueId, sprite);
                    count--;
                }));
            }

            // Resumes once every started load has called back; when no id matches an owned
            // character, count is already 0 and the callback gets an empty dictionary.
            yield return new WaitUntil(() => count <= 0);
            callback(dictionary);
        }

        public bool ExistsLocalUserQuestData()
		{
            // Reads the locally stored quest data and reports whether its join-friend setting has
            // been initialized.
            QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
            return questUserStoredDataModel.HasInitializedJoinFriendSetting;
        }

        public void GetJoinSettingFriendDataModelList(Action<List<QuestFriendDataModel>> callback)
		{
            // Refreshes the join-friend data through the helper first, then reads the whole friend
            // repository, so the list returned includes that refresh.
            api.UpdateQuestJoinFriend(() =>
            {
                callback(QuestFriendDataModelRepository.Instance.GetAll());
            });
        }

        public void GetAvatarCardModel(Action<CardModel> callback)
		{
            // The factory builds the avatar weapon card asynchronously, and the result is
            // forwarded unchanged.
            CardModelFactory.Instance.CreateQuestAvatarWeaponCardModel((model) =>
            {
                callback(model);
            });
        }

        public void TransitionToQuestMenuScene()
        {
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestMenu);
        }

        public void TransitionToQuestFriendSelectScene()
        {
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestFriendSelect);
        }

        public void TransitionToQuestMenuSceneFromLibrary()
        {
            // Takes the same route as the area-menu transition, which also resets the stored map
            // type to normal.
            TransitionToQuestAreaMenuScene();
        }

        public void TransitionToQuestAreaMenuScene()
        {
            // 通常クエストに入る
            QuestUserStoredDataModelRepository.Instance.SetQuestMapType(QuestMapType.Normal);
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestAreaMenu);
        }

        public void TransitionToQuestAreaMenuSceneWithOpenNoticePopup()
        {
            // 通常クエストに入る
            QuestUserStoredDataModelRepository.Instance.SetQuestMapType(QuestMapType.Normal);
            // The true flag tells the area menu to open its notice popup on entry.
            var initData = new QuestAreaMenuController.InitialData(true);
            BaseController.Instance.OnTransitionSceneStart<QuestAreaMenuController>(SceneType.QuestAreaMenu.ToString(), initData);
        }

        public void TransitionToQuestStageMenuSceneFromEvent(int questAreaMstId)
        {
            // イベントクエストに入る
            QuestUserStoredDataModelRepository.Instance.SetQuestMapType(QuestMapType.Event);
            // Stores the area id locally so that returning from the result scene can rebuild the
            // stage menu without this argument.
            QuestUserStoredDataModelRepository.Instance.SetQuestAreaMstId(questAreaMstId);
            // The second argument marks the stage menu as an event quest; the entry from an area
            // passes false instead.
            var initData = new QuestStageMenuController.InitialData(questAreaMstId, true);
            BaseController.Instance.OnTransitionSceneStart<QuestStageMenuController>(SceneType.QuestStageMenu.ToString(), initData);
        }

        public void TransitionToQuestStageMenuSceneFromMyPageBanner(int questAreaMstId)
        {
            // The my-page banner entry behaves exactly like the event entry.
            TransitionToQuestStageMenuSceneFromEvent(questAreaMstId);
        }

        public void TransitionToQuestStageMenuSceneFromArea(int questAreaMstId)
        {
            // 通常クエストに入る
            QuestUserStoredDataModelRepository.Instance.SetQuestMapType(QuestMapType.Normal);
            QuestUserStoredDataModelRepository.Instance.SetQuestAreaMstId(questAreaMstId);
            var initData = new QuestStageMenuController.InitialData(questAreaMstId, false);
            BaseController.Instance.OnTransitionSceneStart<QuestStageMenuController>(SceneType.QuestStageMenu.ToString(), initData);
        }

        public void TransitionToQuestStageMenuSceneFromResult(bool isEventQuest)
        {
            // イベントクエストの場合は落とし物効果が再度適用されてしまう問題があるため、ローカルストレージで管理している情報から構築する
            QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
            // The area id comes from local storage, where the event and area entries saved it
            // before the battle began.
            var initData = new QuestStageMenuController.InitialData(questUserStoredDataModel.QuestAreaMstId, isEventQuest);
            BaseController.Instance.OnTransitionSceneStart<QuestStageMenuController>(SceneType.QuestStageMenu.ToString(), initData);
        }

        public void TransitionToQuestUnitStandBySceneAsCreateBattle(int questStageMstId, bool isEventQuest)
        {
            // Init data for a newly created battle carries the event flag; the join variant below
            // carries the battle number and quest data id instead.
            var initData = new QuestUnitStandByController.InitialData(questStageMstId, isEventQuest);
            BaseController.Instance.OnTransitionSceneStart<QuestUnitStandByController>(SceneType.QuestUnitStandBy.ToString(), initData);
        }


        public void TransitionToQuestUnitStandBySceneAsJoinBattle(int questStageMstId, int battleNum, int questDataId)
        {
            // Joining someone else's battle needs their battle number and quest data id on top of
            // the stage id.
            var initData = new QuestUnitStandByController.InitialData(questStageMstId, battleNum, questDataId);
            BaseController.Instance.OnTransitionSceneStart<QuestUnitStandByController>(SceneType.QuestUnitStandBy.ToString(), initData);
        }

        public void TransitionToQuestEventTopScene()
        {
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestEventTop);
        }

        public void TransitionToQuestUnitTopScene()
		{
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestUnitTop);
        }

        public void TransitionToQuestSetUnitInfoScene()
        {
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestSetUnitInfo);
        }

        public void TransitionToQuestLibraryMenuScene()
        {
            BaseController.Instance.OnTransitionSceneStart(SceneType.QuestLibraryMenu);
        }

		public void TransitionToQuestLibraryMenuSceneWithReleseEffect(int questMapMstId)
		{
			AliceQuestMapMstModel aliceQuestMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByQuestMapMstId(questMapMstId);
			// The cast binds before the addition, so this is the map group after the given map's
			// own group; for example a map in group 2 gives group type 3, which the library menu
			// receives.
			QuestMapGroupType questMapGroupType = (QuestMapGroupType)aliceQuestMapMstModel.MapGroup + 1;
			// Marks the new-map effect as done, then advances the stored next map group and resets
			// the level type to normal before the scene change.
			QuestOutBattleEffectModelRepository.Instance.DoneNewMapEffect();

            QuestUserStoredDataModelRepository.Instance.UpdateNextQuestMapGroupType();

            QuestUserStoredDataModelRepository.Instance.SetQuestLevelType(QuestLevelType.Normal);

            QuestLibraryMenuController.InitialData initData = new QuestLibraryMenuController.InitialData(questMapGroupType);
			BaseController.Instance.OnTransitionSceneStart<QuestLibraryMenuController>(SceneType.QuestLibraryMenu.ToString(), initData);
		}

		public void TransitionToQuestSceneAsCreateBattle(int questStageMstId, int deckDataId, bool isEventQuest)
        {
            // すでに連戦かどうかのフラグが立っていたらリセットしておく
            QuestUserStoredDataModelRepository.Instance.SetIsJoinQuestForReconnect(false);

            // The scene changes only after ExecCreateBattle has finished its server steps; request
            // errors there go to OnError instead.
            Action onSuccess = () =>
            {
                TransitionToQuestScene(questStageMstId, QuestStartType.CreateBattle);
            };

            StartCoroutine(
                ExecCreateBattle(questStageMstId, deckDataId, isEventQuest, onSuccess, OnError)
            );
        }

        public void TransitionToQuestSceneAsJoinBattle(int questStageMstId, int battleNum, int questDataId, int deckDataId)
        {
            // 連戦かどうかのフラグを立てておく
            QuestUserStoredDataModelRepository.Instance.SetIsJoinQuestForReconnect(true);

            // The stored join flag set just above is read again if the battle restarts after a
            // disconnect.
            Action onSuccess = () =>
            {
                TransitionToQuestScene(questStageMstId, QuestStartType.JoinBattle);
            };

            StartCoroutine(
                ExecJoinBattle(battleNum, questDataId, deckDataId, onSuccess, OnError)
            );
        }


        public void TransitionToQuestSceneAsRestartFromDisconnect()
        {
            // 最後に入っていたクエストを再度ローカルストレージから取得
            QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
            // Restarts the last stage saved locally, with RestartFromDisconnect as the battle's
            // start type.
            TransitionToQuestScene(questUserStoredDataModel.QuestStageMstId, QuestStartType.RestartFromDisconnect);
        }

        public void TransitionFromQuestBattle(QuestStartType questStartType, int questStageMstId, int questDataId)
        {
            // Routes the end of a battle by how it started: a created battle may play a
            // post-battle story first, while a joined battle goes straight to the result scene.
            switch (questStartType)
            {
                case QuestStartType.CreateBattle:
                    StartCoroutine(ExecQuestResultFromQusetBattle(questStageMstId, questDataId));
                    break;

                case QuestStartType.JoinBattle:
                    TransitionToQuestResultScene(questDataId, questStageMstId);
                    break;

                case QuestStartType.RestartFromDisconnect:
                    // ローカルストレージに保存された情報から、連戦かどうかで直前が招集かどうかを判断する
                    QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
                    // The join flag is set true on joining and false on creating a battle, so it
                    // tells which path the interrupted battle took.
                    if (questUserStoredDataModel.IsJoinQuestForReconnect)
                    {
                        TransitionToQuestResultScene(questDataId, questStageMstId);
                    }
                    else
                    {
                        StartCoroutine(ExecQuestResultFromQusetBattle(questStageMstId, questDataId));
                    }
                    break;

                // Unknown start types only log a warning and leave the current scene as it is.
                default:
                    Debug.LogWarning("Error!! TransitionFromQuestBattle");
                    break;
            }
		}

        public void TransitionFromQuestTutorialBattle(int questStageMstId, int characterMstId)
        {
            // 本来はAPIレスポンスのquestDataIdを引数として渡すが、ダミーステルス処理のためにここでは0とし、コントローラで判別する
            var initData = new QuestResultController.InitialData(0, questStageMstId, characterMstId);

            // The tutorial result uses the three-argument init data, which also carries the
            // character master id.
            BaseController.Instance.OnTransitionSceneStart<QuestResultController>(SceneType.QuestResult.ToString(), initData);
        }

        public void TransitionToQuestResultScene(int questDataId, int questStageMstId)
        {
            // ローカルストレージへの保存処理を呼び出す
            QuestUserStoredDataModelRepository.Instance.SetLastResultQuestDataId(questDataId);

            var initData = new QuestResultController.InitialData(questDataId, questStageMstId);
			BaseController.Instance.OnTransitionSceneStart<QuestResultController>(SceneType.QuestResult.ToString(), initData);
		}

        public void TransitionToScenarioSceneWhenPreBattle(int storyIndex, int questStageMstId, int deckDataId, bool isTutorial = false)
        {
            // Wraps the scene change so it can run either after the movie closes or right away.
            Action onMovieClosed = () =>
            {
                // 戦闘前のシナリオに入る
                var preInitData = new ScenarioController.InitialPreData(storyIndex, questStageMstId, deckDataId, isTutorial);
                BaseController.Instance.OnTransitionSceneStart<ScenarioController>(SceneType.Scenario.ToString(), preInitData);
            };

            // onMovieClosed is handed to the movie manager; when it reports that no movie plays
            // for this stage and timing, the scene change runs here directly.
            bool isPlayingMovie = MovieResourceManager.Instance.CheckPlayMovie(MovieResourceType.beforeQuestStartScenario, questStageMstId, onMovieClosed);
            if (!isPlayingMovie)
            {
                onMovieClosed();
            }
        }

        public void TransitionToPoemSceneWhenPreBattle(int storyIndex, int questStageMstId, int deckDataId)
        {
            Action onMovieClosed = () =>
            {
                // 戦闘前のシナリオに入る
                var preInitData = new PoemController.InitialPreData(storyIndex, questStageMstId, deckDataId);
                BaseController.Instance.OnTransitionSceneStart<PoemController>(SceneType.Poem.ToString(), preInitData);
            };

            // Same movie-then-scene pattern, using the before-start poem movie type and the poem
            // scene.
            bool isPlayingMovie = MovieResourceManager.Instance.CheckPlayMovie(MovieResourceType.beforeQuestStartPoem, questStageMstId, onMovieClosed);
            if (!isPlayingMovie)
            {
                onMovieClosed();
            }
        }

        public void TransitionToScenarioSceneWhenPostBattle(int storyIndex, int questDataId, int questStageMstId)
        {
            Action onMovieClosed = () =>
            {
                // 戦闘後のシナリオに入る
                var postInitData = new ScenarioController.InitialPostData(storyIndex, questDataId, questStageMstId);
                BaseController.Instance.OnTransitionSceneStart<ScenarioController>(SceneType.Scenario.ToString(), postInitData);
            };

            // Post-battle scenario uses the end-scenario movie type and carries the quest data id
            // rather than a deck id.
            bool isPlayingMovie = MovieResourceManager.Instance.CheckPlayMovie(MovieResourceType.beforeQuestEndScenario, questStageMstId, onMovieClosed);
            if (!isPlayingMovie)
            {
                onMovieClosed();
            }
        }

        public void TransitionToPoemSceneWhenPostBattle(int storyIndex, int questDataId, int questStageMstId)
        {
            Action onMovieClosed = () =>
            {
                // 戦闘後のシナリオに入る
                var postInitData = new PoemController.InitialPostData(storyIndex, questDataId, questStageMstId);
                BaseController.Instance.OnTransitionSceneStart<PoemController>(SceneType.Poem.ToString(), postInitData);
            };

            // Post-battle poem uses the end-poem movie type with the same quest data id and stage
            // id as the scenario variant.
            bool isPlayingMovie = MovieResourceManager.Instance.CheckPlayMovie(MovieResourceType.beforeQuestEndPoem, questStageMstId, onMovieClosed);
            if (!isPlayingMovie)
            {
                onMovieClosed();
            }
        }

        private void TransitionToQuestScene(int questStageMstId, QuestStartType questStartType)
        {
            // Shared by the create, join and restart paths; only the start type and stage id are
            // set on the battle init data.
            var questBattleInitData = new QuestBattleController.InitialData();
            questBattleInitData.questStartType = questStartType;
            questBattleInitData.questStageMstId = questStageMstId;
            BaseController.Instance.OnTransitionSceneStart<QuestBattleController>(SceneType.QuestBattleController.ToString(), questBattleInitData);
        }

		public void TransitionFromResultScene(SceneType nextScene, bool isEventQuest)
		{
			// Maps the result scene's chosen destination to a transition; scene types not listed
			// here start no transition.
			switch (nextScene)
			{
				case SceneType.QuestStageMenu:
					TransitionToQuestStageMenuSceneFromResult(isEventQuest);
					break;
				case SceneType.QuestUnitStandBy:
					break;
				case SceneType.QuestUnitTop:
					TransitionToQuestUnitTopScene();
					break;
				case SceneType.QuestMenu:
					TransitionToQuestMenuScene();
					break;
				case SceneType.QuestAreaMenu:
					TransitionToQuestAreaMenuScene();
					break;
				case SceneType.Mypage:
					BaseController.Instance.OnTransitionSceneStart(SceneType.Mypage);
					break;
			}
		}

		public void TransitionToItemShopTopScene()
		{
			BaseController.Instance.OnTransitionSceneStart(SceneType.ItemShopTop);
		}

        public string ValidateStamina(UserModel userModel, QuestStageMstModel questStageMstModel)
		{
			string stringValue = string.Empty;
			// Returns an empty string when stamina covers the stage cost, equal counting as
			// enough, and a fixed shortage message otherwise. Example: stamina 9 with cost 10
			// gives the message; stamina 10 gives an empty string.
			if (userModel.Stamina < questStageMstModel.UseStamina)
			{
				stringValue = string.Format("精力值不足。");
			}

			return stringValue;
		}

		public void UpdateHeaderUser(QuestHeaderParts questHeaderParts)
		{
			// No error handler is passed, so a failed fetch does not reach OnError and the header
			// keeps its current user info.
			StartCoroutine(
				UserModelRepository.Instance.GetUserData((model) =>
				{
					questHeaderParts.SetUserInfo(model);
				})
			);
		}

		public void UpdateHeaderBoostItem(QuestHeaderParts questHeaderParts)
		{
			Action<List<ItemDataModel>> callback = (list) =>
			{
				// The callback does not read the fetched item list; once the request completes it
				// builds the exp, gold and drop boost models from the factory.
				BoostItemModel expBoostModel = BoostItemModelFactory.Instance.Create(ItemEffectType.ExpBoost);
				BoostItemModel goldBoostModel = BoostItemModelFactory.Instance.Create(ItemEffectType.GoldBoost);
				BoostItemModel dropBoostModel = BoostItemModelFactory.Instance.Create(ItemEffectType.DropBoost);

				questHeaderParts.SetBoostItem(expBoostModel, goldBoostModel, dropBoostModel);
			};

			StartCoroutine(ItemDataModelRepository.Instance.GetItemModelList(callback));
		}

		public void ShowBoostItemPopup(BoostItemModel boostItemModel)
		{
			// A null model is only logged, and no popup opens.
			if (boostItemModel == null)
			{
				Debug.LogWarning("該当ブーストアイテムのマスターがない可能性あり");
				return;
			}

			// Without the item, a question popup offers a jump to the item shop instead of showing
			// item details.
			if (boostItemModel.HaveItem == false)
			{
				Action transitionToItemShopView = () =>
				{
					TransitionToItemShopTopScene();
				};

				var generalPopupViewInitData = new GeneralPopupView.InitData(boostItemModel.HaveNoItemText, transitionToItemShopView);
				BaseController.Instance.OnShowPopup("CommonQuestionPopup", generalPopupViewInitData);
				return;
			}

			// スプライト情報はローカルストレージから取得できないのでリポジトリから取得
			StartCoroutine(
				ItemAssetLoader.Instance.LoadItemSprite(boostItemModel.ItemMstModel, res =>
				{
					// The confirm popup gets the item master data, the owned count and the sprite
					// just loaded.
					var itemConfirmPopupData = new ItemConfirmPopupView.ItemConfirmPopupData(
						boostItemModel.ItemMstModel,
						boostItemModel.ItemDataModel.Num,
						res
					);

					BaseController.Instance.OnShowPopup("ItemConfirmPopup", itemConfirmPopupData);
				})
			);
		}

        public void ShowApConfirmPopupWhenNotEnoughStamina()
        {
            // Asks the server for the cleaning state first, because it decides whether recovery
            // items may be offered.
            CleanApi.CleanCheck((res) =>
            {
                bool isUseRecoveryItem = false;

                // 清掃中であればアイテムを使用できない
                var cleanType = (CleaningType)res.cleaningType;
                // Only the level, remaining-time and playing cleaning types enable recovery items;
                // any other value leaves the flag false.
                switch (cleanType)
                {
                    case CleaningType.level:
                    case CleaningType.remainingTime:
                    case CleaningType.playing:
                        isUseRecoveryItem = true;
                        break;
                }

                // アイテム使用ポップアップ表示
                var data = new ApConfirmPopupView.InitData(isUseRecoveryItem, res.remainingSecond);
                BaseController.Instance.OnShowPopup("ApConfirmPopup", data);
                // Hides the scene event mask once the popup has been requested.
                RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

            }, error =>
            {
                OnError(error);
            });
        }

        public void ShowPopupWhenNotEnoughStamina(bool isEnoughCoin, int possessionCoinNum, int useCoinNum)
        {
            // Passes whether the coin balance suffices, the coins held and the coins needed
            // straight to the coin popup.
            var data = new UseCurrentCoinConfirmPopupParts.InitData(isEnoughCoin, possessionCoinNum, useCoinNum);
            BaseController.Instance.OnShowPopup("UseCurrentCoinConfirmPopupParts", data);
        }

        //--- private
        private IEnumerator ExecCreateBattle(int questStageMstId, int deckDataId, bool isEventQuest, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // バトルで使用するデータをサーバーに送る
            bool hasFinishedJoinFriendSetting = true;

            // The join-friend setting is sent through the helper only when the local data marks it
            // as modified; otherwise the flag stays true and the wait below passes straight
            // through.
            QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
            if (questUserStoredDataModel.HasModifyJoinFriendSetting)
            {
                hasFinishedJoinFriendSetting = false;
                api.SetUnitInfo(() =>
                {
                    hasFinishedJoinFriendSetting = true;
                });
            }

            yield return new WaitUntil(() => hasFinishedJoinFriendSetting);

            // バトルの初期化
            bool hasInitialized = false;
            // Only sets the flag; nothing from the init response is read here.
            Action<QuestBattleInitializeStageRes> callback = (res) =>
            {
                hasInitialized = true;
            };

            UserQuestDataModel userQuestDataModel = UserQuestDataModelRepository.Instance.GetOwnData();
            QuestJoinType questJoinType = isEventQuest ? QuestJoinType.Event : QuestJoinType.Normal;
            // Sends the user's own join status, the deck and the join type (event or normal);
            // errors go to onError, which both callers set to OnError.
            QuestBattleApi.InitializeStage(questStageMstId, (int)userQuestDataModel.JoinStatus, deckDataId, (int)questJoinType, callback, (error) =>
            {
                onError(error);
            });

			// 最後に選択していたクエストのクエストIDを保存する
			LatestQuestStageMstIdValue latestQuestStageMstIdValue = new LatestQuestStageMstIdValue
			{
				questStageMstId = questStageMstId,
			};
			// The stage is saved as the latest selection in key-value storage right after the
			// request is sent, before its response arrives.
			AriesSingleton<Kvs>.Instance.SetData(latestQuestStageMstIdValue);

            // If only the error handler runs, hasInitialized stays false and this coroutine never
            // reaches the push registration or onSuccess.
            yield return new WaitUntil(() => hasInitialized);

            // 招集が正常に開始した場合には、APの全量回復通知用のローカルプッシュを登録する。
            RenvaNix.Core.Common.SingletonMonoBehaviour<LocalPushManager>.Instance.AddLocalNotification(LocalPushManager.LocalNotificationId.ApFullRecoverNotificationId);

            onSuccess();
        }

        private IEnumerator ExecJoinBattle(int battleNum, int questDataId, int deckDataId, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            bool canStartQuest = false;
            // The callback's success value and message are not checked; the coroutine moves on as
            // soon as the callback fires.
            api.CheckQuestUnit(battleNum, questDataId, (success, message) =>
            {
                canStartQuest = true;
            });

            yield return new WaitUntil(() => canStartQuest);

            bool hasInitialized = false;
            // A response marked unsuccessful is only logged and still sets the flag, so the join
            // continues into the battle scene.
            QuestBattleApi.JoinStage(battleNum, questDataId, deckDataId, (callback) =>
            {
                if (callback.success == false)
                {
                    Debug.LogWarning("Error! TransitionToQuestSceneAsJoinBattle");
                }

                hasInitialized = true;
            }, OnError);

            // If the API reports an error through OnError instead, the flag stays false and
            // onSuccess is not reached.
            yield return new WaitUntil(() => hasInitialized);

            // 招集が正常に開始した場合には、APの全量回復通知用のローカルプッシュを登録する。
            RenvaNix.Core.Common.SingletonMonoBehaviour<LocalPushManager>.Instance.AddLocalNotification(LocalPushManager.LocalNotificationId.ApFullRecoverNotificationId);

            onSuccess();
		}

        public IEnumerator ExecQuestResultFromQusetBattle(int questStageMstId, int questDataId)
        {
            bool hasGotCharacterModel = false;
            List<CharacterModel> characterModelList = new List<CharacterModel>();
            // The character list must arrive first because the post-battle scenario model is built
            // from it.
            GetCharacterModelList((list) =>
            {
                characterModelList = list;
                hasGotCharacterModel = true;
            });

            yield return new WaitUntil(() => hasGotCharacterModel);

            QuestScenarioModel model =
                QuestScenarioModelFactory.Instance.Create(QuestViewType.Post, questStageMstId, characterModelList);

            QuestUserStoredDataModel questUserStoredDataModel = QuestUserStoredDataModelRepository.Instance.Get();
            // Switches the scenario to the character id stored locally as selected.
            model.ChangeCharacter(questUserStoredDataModel.SelectedCharacterDataId);

            // そのクエストをクリア済みであれば、演出スキップ設定でシナリオを分岐させる
            bool isClear = QuestAliceStageDataModelRepository.Instance.IsStageClearByQuestStageMstId(questStageMstId);
            bool isSkip = false;
            // A missing skip setting counts as not skipping.
            PoemSkipConfigValue poemSkipConfigValue = StoredValueBase.GetValue<PoemSkipConfigValue>();
            if (poemSkipConfigValue != null)
            {
                isSkip = poemSkipConfigValue.isSkip;
            }

            // This equals !isClear || !isSkip: the story plays unless the stage is already cleared
            // and skipping is on. Example: cleared with skip on goes straight to results; not
            // cleared plays the story even with skip on.
            if (!isClear || isClear && !isSkip)
            {
                switch (model.QuestStoryType)
                {
                    case QuestStoryType.Scenario:
                        TransitionToScenarioSceneWhenPostBattle(model.ScenarioStoryIndex, questDataId, questStageMstId);
                        break;
                    case QuestStoryType.Poem:
                        TransitionToPoemSceneWhenPostBattle(model.PoemStoryIndex, questDataId, questStageMstId);
                        break;
                    case QuestStoryType.None:
                        // A stage with no post-battle story goes straight to the result scene.
                        TransitionToQuestResultScene(questDataId, questStageMstId);
                        break;
                }
            }
            else
            {
                TransitionToQuestResultScene(questDataId, questStageMstId);
            }
        }

        public void SetLocalMapGroupType(QuestMapGroupType questMapGroupType)
        {
            UserGameProgressModel userGameProgressModel = UserGameProgressModelRepository.Instance.Get();
            List<AliceQuestMapMstModel> questMapMstModelList = AliceQuestMapMstModelRepository.Instance.GetListByMapGroup((int)questMapGroupType);

            // Stored progress only moves forward, and only to a group that has at least one map in
            // master data. Example: stored group 2 and given group 3 with maps saves 3; given
            // group 1 changes nothing.
            bool isNewMapGroupType = questMapGroupType > userGameProgressModel.QuestMapGroupType && questMapMstModelList.Count > 0;
            if (isNewMapGroupType)
            {
                UserGameProgressModelRepository.Instance.SetQuestMapGroupType(questMapGroupType);
            }
        }

        public int GetQuestAreaMstIdConsideringLocalData(int questAreaMstId)
        {
            // イベントクエストの場合は、端末に保存されているレベルの値から、適切なエリアIDを返す
            AliceQuestAreaMstModel aliceQuestAreaMstModel = AliceQuestAreaMstModelRepository.Instance.GetByQuestAreaMstId(questAreaMstId);
            AliceQuestMapMstModel aliceQuestMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByQuestMapMstId(aliceQuestAreaMstModel.QuestMapMstId);
            // Non-event maps return the given area id unchanged.
            if (aliceQuestMapMstModel.MapType != QuestMapType.Event)
            {
                return questAreaMstId;
            }

            QuestUserStoredEventMapDataModel questUserStoredEventMapDataModel = QuestUserStoredEventMapDataModelRepository.Instance.GetByQuestMapGroupType(aliceQuestMapMstModel.MapGroup);
            // The stored level for this event group is compared with the level of the map the area
            // belongs to.
            if (questUserStoredEventMapDataModel.QuestLevelType == aliceQuestMapMstModel.MapGroupLv)
            {
                // 取得したエリアIDがイベントクエストでローカルレベルの場合はその値を返す
                return questAreaMstId;
            }
            else
            {
                // 取得したエリアIDがイベントクエストでローカルレベルにそぐわないものの場合に、保存されているレベルのクエストを優先
                aliceQuestMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByMapTypeAndGroupAndLevel(QuestMapType.Event, aliceQuestMapMstModel.MapGroup, questUserStoredEventMapDataModel.QuestLevelType);
                List<AliceQuestAreaMstModel> aliceQuestAreaMstModelList = AliceQuestAreaMstModelRepository.Instance.GetListByQuestMapMstId(aliceQuestMapMstModel.QuestMapMstId);
                // Returns the first area listed for that map.
                return aliceQuestAreaMstModelList.FirstOrDefault().QuestAreaMstId;
            }
        }

        public void OnError(IEnumerable<TelvonexResError> res)
        {
            // Closing the error popup returns to the quest menu scene.
            Action onError = () =>
            {
                TransitionToQuestMenuScene();
            };

            BaseController.Instance.OnShowErrorPopup(res, onError);
        }
    }
}
