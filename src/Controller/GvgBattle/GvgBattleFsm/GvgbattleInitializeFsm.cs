/*
 * Entry state of the GvG battle. Once logged in, it shows the tips mask, clears battle data and
 * fetches battle info, then loads the play scene, the UI scene, a spine prefab and the common
 * scene in parallel. After stage init it opens the reflector socket, joins the room and starts
 * chat, while deck card and art sprites load at the same time. Once those three finish, it starts
 * play on both managers and restores saved chat messages. TransitionNext then picks the eve state,
 * or the siege, recovery or field state according to the own guild's SiegeMode.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Config;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Socket.GvgBattle;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.Model.Card;
using Alice.Model.Chat;
using Alice.Manager.AssetBundle;
using Alice.AssetBundle.Card;
using Alice.View.Chat;
using Alice.View.Common;
using RenvaNix.Core.Common;

namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    public class GvgBattleInitializeFsm : GvgBattleFsmBase
    {
        /// <summary>
        /// Four exits, chosen only in TransitionNext; each must be linked in the Arbor graph.
        /// </summary>
        [SerializeField]
        Arbor.StateLink onFinishToEveStart;
        [SerializeField]
        Arbor.StateLink onFinishToField;
        [SerializeField]
        Arbor.StateLink onFinishToSiege;
        [SerializeField]
        Arbor.StateLink onFinishToRecovery;

        public override void OnStateBegin()
        {
            StartCoroutine(WaitLoadSceneAndAwake());
        }

        public override void OnStateEnd()
        {
        }

        IEnumerator WaitLoadSceneAndAwake()
        {
            // Without a login nothing runs and no transition happens, so the state stays put.
            if (!SingletonMonoBehaviour<Alice.Model.Login.LoginModel>.Instance.LoggedIn)
            {
                yield break;
            }

            // The tips mask covers all loading; it is hidden later, at a point that depends on the
            // siege mode.
            EventMaskCanvas.Instance.Show(MaskType.Tips, Alice.Model.Mst.TipsMstModel.TipsType.Gvg);

            AriesSingleton<GvgBattleDataManager>.Instance.Clear();

            bool isGetInfo = false;
            // Success only sets the flag; on error the Login scene transition is requested
            // instead.
            GvgBattleApi.GetInfo((res) => isGetInfo = true, (e) =>
            {
                this.Controller.OnTransitionScene(AppDefine.SceneType.Login.ToString());
            });
            yield return new WaitUntil(() => isGetInfo);

            // Read after GetInfo has completed, so it reflects the fetched battle info.
            var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            bool isLoadStage = false;
            bool isLoadUI = false;
            bool isLoadAssetBundle = false;
            // Both scenes are added in parallel; SetPopupMap runs only once the UI scene is in.
            this.Controller.OnAddSceneStart(AppDefine.SceneType.GvgBattlePlay.ToString(), () => isLoadStage = true);
            this.Controller.OnAddSceneStart(AppDefine.SceneType.GvgBattleUI.ToString(), () =>
            {
                isLoadUI = true;
                this.Controller.SetPopupMap();
            });

            // A null result is tolerated: the flag is still set, just without a spine being
            // assigned.
            StartCoroutine(AriesSingleton<AliceAssetLoader>.Instance.LoadPrefabFromAssetBundle("enemy_spine_prefab/23/01", "enemy_spine_prefab_23_01", (res) =>
            {
                if (res != null)
                {
                    this.Controller.playManager.SetSpRecoverSpine(res);
                }
                isLoadAssetBundle = true;
            }, false));

            StartCoroutine(this.Controller.LoadCommonScene());

            // The common scene load is not part of this wait.
            yield return new WaitUntil(() => isLoadStage && isLoadUI && isLoadAssetBundle);

            bool isStageInited = false;
            // The stage is initialized with the background type only after both scenes and the
            // prefab are ready.
            this.Controller.playManager.Init(gvgModel.BackgroundType, () => isStageInited = true);

            yield return new WaitUntil(() => isStageInited);

            // 戦場登場演出抑止
            this.Controller.playManager.BackgroundOpenDisable(true);

            // リフレクター初期化の決定が入っていたりもするので注意
            bool isInitSocket = false;
            // The callback fires at the end of InitSocket, after the room has been joined; it
            // hands the reflector URL on to chat init.
            StartCoroutine(InitSocket(ReflectorType.Gvg, gvgModel.ReflectorServerId, gvgModel.RoomId, (x) =>
            {
                Debug.Log("isInitSocket is OK".WithColor("magenta"));
                isInitSocket = true;
                // チャット初期化
                StartCoroutine(this.Controller.ChatInit(x));
            }));

            bool isCardLoaded = false;
            bool isArtLoaded = false;

            // The card and art sprite loads run alongside the socket setup.
            StartCoroutine(DeckCardAssetLoad(() => isCardLoaded = true));
            StartCoroutine(DeckArtAssetLoad(() => isArtLoaded = true));

            yield return new WaitUntil(() => isCardLoaded && isArtLoaded && isInitSocket);

            // The own guild's siege mode is read again in TransitionNext.
            GvgBattleSiegeMode siegeMode = AriesSingleton<Alice.Model.GvgBattle.GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;

            // 戦場外待機の場合だけ、ここでマスク落とす
            if (siegeMode == GvgBattleSiegeMode.Field)
            {
                // In Field mode the mask drops here; the Siege and Recovery branches of
                // TransitionNext hide it only after their mode setup completes.
                EventMaskCanvas.Instance.Hide(MaskType.Tips);
            }

            // Play is started on the stage before the UI, with the same user model.
            this.Controller.playManager.OnPlay(this.Controller.userModel);
            this.Controller.uiManager.OnPlay(this.Controller.userModel);

            this.Controller.targetingFlag = true;

            // Saved chat messages are read from local storage; a null value or a null list keeps
            // the controller's current list.
            var chatMessageValue = AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.GetDataSync<Alice.Data.Chat.ChatGvgMessageValue>();

            if (chatMessageValue != null && chatMessageValue.acquireMessageList != null)
            {
                this.Controller.acquireMessageList = chatMessageValue.acquireMessageList;
            }

            // ここで次シーンへ進む処理
            StartCoroutine(TransitionNext());
        }

        /// <summary>
        /// Opens the reflector connection, then the GvG socket and room, and waits on each step
        /// before the next.
        /// </summary>
        IEnumerator InitSocket(ReflectorType reflectorType, string reflectorServerId, string roomId, Action<AG.Net.MultiLine> callback)
        {
            var reflectorUrl = AG.Net.NetHelper.Instance.GvgMultiLine;
            SingletonMonoBehaviour<Aries.Reflector.ReflectorConnector>.Instance.Open(reflectorUrl);
            Debug.Log("ReflectorConnector.Open".WithColor("magenta"));
            // Wait until the connector reports open before touching the socket.
            yield return new WaitUntil(() => SingletonMonoBehaviour<Aries.Reflector.ReflectorConnector>.Instance.IsOpen());
            Debug.Log("ReflectorConnector.IsOpen OK".WithColor("magenta"));

            // GvgBattleネームスペースのReflectorSocket作成
            // ソケットがなければ自分で作る
            socket = GvgBattleSocketClient.Instance;
            // Reuses the existing client instance if there is one and creates a new one otherwise.
            if (socket == null)
            {
                SingletonMonoBehaviour<Aries.Reflector.ReflectorConnector>.Instance.Open(reflectorUrl);
                socket = new GvgBattleSocketClient();
            }
            // The socket's failure callback starts a transition to the Login scene.
            socket.Open(socketNameSpace, () =>
            {
                this.Controller.OnTransitionSceneStart(AppDefine.SceneType.Login);
            });
            Debug.Log("socket.Open".WithColor("magenta"));
            yield return new WaitUntil(() => socket.IsOpen);
            Debug.Log("socket.IsOpen OK".WithColor("magenta"));

            // ソケットで通知してほしいものを登録してReflectorRoomを作成.
            reflectorRoom = new GvgBattleReflectorRoom(nameSpace, roomId, socket.Connection);
            // Room events and socket pushes are routed to this object's handlers; later states
            // take part only through those shared handlers.
            reflectorRoom.OnChangeSharedFromUser = OnChangeSharedFromUser;
            reflectorRoom.OnJoinRoomMe = OnJoinRoomMe;
            reflectorRoom.OnJoinRoomMember = OnJoinRoomMember;

            socket.OnUserAct = OnUserAct;
            socket.OnSystemScheduleInfo = OnSystemScheduleInfo;

            // Connection exceptions are routed to the error handlers before the room is joined, so
            // errors during the join are already covered.
            socket.Connection.OnUnexpectedExeption += OnCauseError;
            socket.Connection.OnLogicalExeption += OnCauseAppError;

            // 入室許可
            Debug.Log("socket JoinRoom".WithColor("magenta"));
            bool isFinished = false;
            // The coroutine is stored in joinRoomCoroutine while it runs.
            StartCoroutine(joinRoomCoroutine = JoinRoom(() => isFinished = true));
            yield return new WaitUntil(() => isFinished);
            Debug.Log("socket JoinRoom OK".WithColor("magenta"));

            // The callback is optional and runs only after the join has finished.
            if (callback != null)
            {
                callback(reflectorUrl);
            }
        }

        /// <summary>
        /// Deckカードの読み込み.
        /// </summary>
        /// <returns>The card asset.</returns>
        /// <param name="callback">Callback.</param>
        IEnumerator DeckCardAssetLoad(Action callback = null)
        {
            var gvgCardModel = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByAll();
            // Counts pending sprite loads; each load callback subtracts one. If there are no
            // models the count starts at 0 and the wait passes at once.
            int assetCount = gvgCardModel.Count();

            yield return gvgCardModel.ForEach((model) =>
            {
                var cardModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(model.CardMstId);
                StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(cardModel, (res) =>
                {
                    DeckCardAsset cardAsset = new DeckCardAsset();
                    cardAsset.Set(model.CardMstId, res);
                    // Every loaded sprite is added to the UI manager's deckCardAssets, keyed by
                    // card id.
                    this.Controller.uiManager.deckCardAssets.Add(cardAsset);
                    assetCount -= 1;
                }));
                return null;
            });

            // Completes only after every started load has called back; a load that never calls
            // back keeps this wait open.
            yield return new WaitUntil(() => assetCount == 0);

            if (callback != null)
            {
                callback();
            }

            Debug.Log("DeckCardAssetLoad is OK".WithColor("magenta"));
        }

        /// <summary>
        /// Deckアートカードの読み込み.
        /// </summary>
        /// <returns>The card asset.</returns>
        /// <param name="callback">Callback.</param>
        IEnumerator DeckArtAssetLoad(Action callback = null)
        {
            bool isGetArtList = false;
            // The art list must be fetched before its models can be read; fetch errors go to
            // OnShowErrorPopup and do not set the flag.
            GvgBattleApi.GetArtList(
                (res) =>
                {
                    isGetArtList = true;
                }
                , this.Controller.OnShowErrorPopup
            );

            yield return new WaitUntil(() => isGetArtList == true);

            var userArtModel = AriesSingleton<GvgBattleUserArtModelRepository>.Instance.FindAll();
            // Same countdown as the card loads; with 3 art models, all three callbacks must run
            // before the count reaches 0.
            int assetCount = userArtModel.Count();

            yield return userArtModel.ForEach((model) =>
            {
                var cardModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(model.cardMstId);
                StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(cardModel, (res) =>
                {
                    DeckCardAsset cardAsset = new DeckCardAsset();
                    cardAsset.Set(model.cardMstId, res);
                    // Art sprites go to deckArtCardAssets, kept apart from the deck card assets.
                    this.Controller.uiManager.deckArtCardAssets.Add(cardAsset);
                    assetCount -= 1;
                }));
                return null;
            });

            yield return new WaitUntil(() => assetCount == 0);

            if (callback != null)
            {
                callback();
            }

            Debug.Log("DeckArtAssetLoad is OK".WithColor("magenta"));
        }

        IEnumerator TransitionNext()
        {
            // With StartTime 15 s after Time, 15 ≥ 10 selects the eve state; with StartTime 5 s
            // after Time, the battle-mode branch runs.
            var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            // gvg開始10秒前ならば
            if (gvgModel.StartTime >= gvgModel.Time.AddSeconds(10))
            {
                // 戦場登場演出抑止解除
                this.Controller.playManager.BackgroundOpenDisable(false);

                // 戦場外BGM
                PlayFieldBgm(true);
                // The tips mask is not hidden in this branch before the eve transition.
                Transition(onFinishToEveStart);
            }
            else
            {
                // 戦場登場演出抑止
                this.Controller.playManager.BackgroundOpenDisable(true);

                // Done in this branch only; the eve path does these steps later, on its own entry.
                this.Controller.playManager.CharacterScaleUp();
                this.Controller.uiManager.HeaderInit();
                this.Controller.uiManager.StartBattleFlag();

                GvgBattleSiegeMode siegeMode = AriesSingleton<Alice.Model.GvgBattle.GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;

                bool isUiCompleted = false;
                bool isPlayCompleted = false;

                // Each branch finishes its UI and stage setup before it plays BGM and transitions.
                switch (siegeMode)
                {
                    case GvgBattleSiegeMode.Siege:
                        Debug.Log("onFinishToSiege".WithColor("blue"));
                        // The UI is given a predicate that is always true, so it never waits on
                        // the stage; completion comes through the callback.
                        StartCoroutine(this.Controller.uiManager.SetBattleModeSiege(false, () => true, () => isUiCompleted = true));
                        StartCoroutine(this.Controller.playManager.SetBattleModeSiegeInitializable(() => isPlayCompleted = true));

                        yield return new WaitUntil(() => isUiCompleted && isPlayCompleted);

                        EventMaskCanvas.Instance.Hide(MaskType.Tips);

                        PlaySiegeBgm();
                        Transition(onFinishToSiege);
                        break;
                    case GvgBattleSiegeMode.Recovery:
                        Debug.Log("onFinishToRecovery".WithColor("green"));
                        // The recovery UI switch gets a completion callback and no predicate.
                        StartCoroutine(this.Controller.uiManager.SetBattleModeRecovery(false, () => isUiCompleted = true, null));
                        StartCoroutine(this.Controller.playManager.SetBattleModeRecoveryInitializable(() => isPlayCompleted = true));

                        yield return new WaitUntil(() => isUiCompleted && isPlayCompleted);

                        EventMaskCanvas.Instance.Hide(MaskType.Tips);

                        PlayRecoveryBgm();
                        Transition(onFinishToRecovery);
                        break;
                    // Any unknown mode falls through to the field setup.
                    default:
                    case GvgBattleSiegeMode.Field:
                        Debug.Log("onFinishToField".WithColor("red"));
                        // The field setup does not wait for its UI coroutine, and the mask was
                        // already hidden in WaitLoadSceneAndAwake.
                        StartCoroutine(this.Controller.uiManager.SetBattleModeField(false, 0.1f, () => true, null));
                        this.Controller.playManager.SetBattleModeFieldInitializable();
                        PlayFieldBgm(false);
                        Transition(onFinishToField);
                        break;
                }
            }
        }
    }
}
