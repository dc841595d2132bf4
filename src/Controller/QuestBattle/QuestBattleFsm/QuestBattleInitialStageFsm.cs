/*
 * Loads and prepares a quest battle stage when the state machine enters it, then picks the next
 * state. WaitLoadScene works in phases. First, the GetInfo download and the play and UI scene
 * loads run side by side. Then, if the quest is still in play, a reflector socket is opened, the
 * room is joined and chat is loaded, while the UI and play managers initialise in parallel.
 * Coroutines report progress through local bool flags that WaitUntil polls. The StateLink chosen
 * depends on the start type, the boss wave and the result, and time-out or loss checks replace it
 * with direct transitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Arbor;
using AG.Net;
using Aries;
using Aries.Common;
using Aries.Http;
using Aries.Reflector;
using Alice.Model.Login;
using Alice.Model.QuestBattle;
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestMenu;
using Alice.Net.Socket.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Net.Http.QuestBattle;
using Alice.Config.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Data.QuestBattle;
using RenvaNix.Core.Local;
using Alice.AssetBundle.Effect;
using Boomlagoon.JSON;
using LitJson;
using Alice.AssetBundle.Item;
using Alice.AssetBundle.Character;
using Alice.Model.Mst;
using Alice.Net.Http.Tutorial;
using Alice.View.Common;
using Alice.View.Common.Popup;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleInitialStageFsm : QuestBattleFsmBase
  {
    /// <summary>
    /// Passed with nameSpace to the base InitializeSocket; nameSpace is also given to the
    /// QuestBattleReflectorRoom created in SetupSocket.
    /// </summary>
    private const string socketNameSpace = "/march";
    private const string nameSpace = "quest_battle";
    private const float waitHasJoinRoomSec = 20f;

    [SerializeField]
    private StateLink onFinish;
    [SerializeField]
    private StateLink onFinishRestartBeforeWave;
    /// <summary>
    /// Used for JoinBattle and RestartFromDisconnect: this link when the current wave is not a boss
    /// wave, onFinishRestartInBossWave when it is.
    /// </summary>
    [SerializeField]
    private StateLink onFinishRestartInNormalWave;
    [SerializeField]
    private StateLink onFinishRestartInBossWave;
    [SerializeField]
    private StateLink onFinishStartInBossWave;
    /// <summary>
    /// Taken when the quest result is anything other than InPlay; in that case no socket, room or
    /// chat is set up.
    /// </summary>
    [SerializeField]
    private StateLink onFinishAlreadyClearedAtJoined;


    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      // soundConfig is a static field of the base class, so resolving it here makes it readable
      // from other states that run later.
      QuestBattleFsmBase.soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
      // The tips mask covers the screen while the loading phases below run.
      RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Quest);
      StartCoroutine(WaitLoadScene());
    }

    public override void OnStateEnd()
    {
      TeardownSocketEvent();
    }

    private IEnumerator WaitLoadScene()
    {
      // Clears shared base-class fields from an earlier stage; currentWaveMstId is set again from
      // the GetInfo response in DownloadStageAndWaveData and is later sent by the wave clear
      // calls.
      currentWaveMstId = 0;
      executeJoinInWaveMemberList.Clear();
      joinNewMemberList.Clear();

      // Without a login the coroutine ends with no transition, so the machine stays in this state
      // behind the mask.
      if(!RenvaNix.Core.Common.SingletonMonoBehaviour<LoginModel>.Instance.LoggedIn)
      {
        Debug.LogWarning("未ログイン状態");
        yield break;
      }

      // フェーズ1 : データ情報の取得
      bool isGotInfo = false;
      // Download and scene loading start together; each callback only raises its flag, and the
      // WaitUntil below resumes once both are set.
      StartCoroutine(DownloadStageAndWaveData(() =>
      {
        isGotInfo = true;
      }));

      // フェーズ2 : シーンの追加
      bool isAddedScene = false;
      StartCoroutine(AddViewScene(() => 
      {
        isAddedScene = true;
      }));

      // フェーズ1～2がステータス更新待ちの為待機
      yield return new WaitUntil(() => isGotInfo && isAddedScene);

      // Read only after the download phase has completed.
      var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
      var isBossWave = questModel.IsBossWave;

      StateLink nextState = this.onFinish;
      // フェーズ3 : ソケット接続
      Debug.LogWarning("//Controller.QuestStartType : " + Controller.QuestStartType);
      // Any start type not listed here keeps onFinish.
      switch(Controller.QuestStartType)
      {
      case QuestStartType.CreateBattle:
        // 参加時Drama演出の設定
        GetComponent<QuestBattleJoinMeDramaFsm>().SetTransitionState(questModel.IsBossWave);
        nextState = this.onFinish;
        break;
      case QuestStartType.JoinBattle:
      case QuestStartType.RestartFromDisconnect:
        if(questModel.IsBossWave)
        {
          nextState = this.onFinishRestartInBossWave;
        }
        else
        {
          nextState = this.onFinishRestartInNormalWave;
        }
        break;
      }

      bool isInitReflector = false;
      bool isLoadChat = false;
      if(questModel.Result == QuestBattleResultType.InPlay)
      {
        // 未クリア状態
        StartCoroutine(SetupSocket(ReflectorType.Quest, questModel.ReflectorServerId, questModel.RoomId, x_ =>
        {
          // Set once the room has been joined; chat loading continues after this and is tracked
          // separately by isLoadChat.
          isInitReflector = true;

          // 初回チャット読み込み
          StartCoroutine(Controller.ChatInit(x_, () =>
          {
            isLoadChat = true;
          }));

          // Handlers are attached here because reflectorRoom exists only after SetupSocket has
          // joined the room.
          SetupCommonSocketEvent();
        }));
      }
      else
      {
        // クリア済み
        nextState = onFinishAlreadyClearedAtJoined;
        // Marked ready without a connection so the wait below does not block on it.
        isInitReflector = true;
      }

      bool isInitUiManager = false;
      bool isLoadUi = false;
      // フェーズ4 : UIManager管理初期化
      StartCoroutine(InitUiManager(() =>
      {
        isLoadUi = true;
      },
      () =>
      {
        isInitUiManager = true;
      }));

      // フェーズ5 : PlayManager管理初期化
      StartCoroutine(InitPlayManager(() => isLoadUi && isLoadChat));

      // フェーズ3～5がステータス更新待ちの為待機
      yield return new WaitUntil(() => isInitUiManager && isInitReflector);

      // 取得可能な味方と敵を全て取得する
      if(questModel.Result == QuestBattleResultType.InPlay)
      {
        // Needs reflectorRoom, which exists only in the in-play case.
        GetTargetAll();
      }

      // クリック条件を満たしていればAIをONへ変更
      QuestBattleLastAiModeValue lastAiModeValue = AriesSingleton<Kvs>.Instance.GetDataSync<QuestBattleLastAiModeValue>();
      // A saved autoMode of 1 is applied; a missing record or any other value leaves IsAi
      // unchanged.
      if(lastAiModeValue != null && lastAiModeValue.autoMode == 1)
      {
        var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
        // IsAi is cleared first so OnClickChangeAiMode starts from a known off state.
        ownModel.IsAi = false;
        OnClickChangeAiMode();
      }

      // 表示エフェクト
      switch(Controller.QuestStartType)
      {
      case QuestStartType.JoinBattle:
      case QuestStartType.RestartFromDisconnect:
        // ボスウェーブでは演出再生
        if(isBossWave)
        {
          // The boss entrance animation runs only when joining or restarting inside a boss wave,
          // and it is not awaited.
          StartCoroutine(Controller.uiManager.PlayBossAppear(2));    
        }
        break;
      }

      // プリロード
      Controller.playManager.PreloadEffect();

      // BGM再生
      StartCoroutine(PlayBgmDelay(0.5f));

      // Time-out is checked before loss, and either one replaces the StateLink chosen earlier with
      // a direct state transition.
      if(questModel.IsOuttime)
      {
        TransitionDirect(QuestBattleState.TimeOverTextDrama);
        yield break;
      }

      // 敗北処理
      if(questModel.IsLose)
      {
        TransitionDirect(QuestBattleState.GameOverTextDrama);
        yield break;
      }

      // 遷移
      Transition(nextState);
    }

    private IEnumerator PlayBgmDelay(float delay)
    {
      yield return new WaitForSeconds(delay);

      this.PlayBgm();
    }

    //---------------------------------------------
    // フェーズ0 : データのダウンロード
    //---------------------------------------------
    private IEnumerator DownloadStageAndWaveData(Action callback)
    {
      // 新規作成の場合、もう一度初期化を識別を叩く
      if(Controller.QuestStartType == QuestStartType.CreateBattle)
      {
        // For a newly created battle the stage is initialised on the server first, and GetInfo
        // runs only after that call succeeds.
        bool isInitialize = false;
        var questStageMstId = Controller.QuestStageMstId;
        var joinStatus = 1;
        QuestBattleApi.InitializeStageForDebug(questStageMstId, joinStatus, res =>
        {
          isInitialize = true;
        },
        e =>
        {
          // On failure the app moves to the login scene; isInitialize stays false, so this
          // coroutine never reaches GetInfo.
          Controller.OnTransitionSceneStart(AppDefine.SceneType.Login.ToString());
        });

        yield return new WaitUntil(() => isInitialize);
      }

      // 現在の情報を取得しておく
      bool isGetInfo = false;
      QuestBattleApi.GetInfo(res =>
      {
        isGetInfo = true;
        // Stored in the shared base field, which the wave clear calls in later states send.
        currentWaveMstId = res.questData.currentQuestWaveMstId;
      },
      e =>
      {
        Controller.OnTransitionSceneStart(AppDefine.SceneType.Login.ToString());
      });

      yield return new WaitUntil(() => isGetInfo);

      callback();
    }

    //---------------------------------------------
    // フェーズ1 : UI/バトルシーンの追加
    //---------------------------------------------
    private IEnumerator AddViewScene(Action callback)
    {
      // 画面表示は先に開始する
      bool isLoadStage = false;
      // The play scene and the UI scene are requested one after another and load in parallel, each
      // setting its own flag.
      Controller.OnAddSceneStart(AppDefine.SceneType.QuestBattlePlay.ToString(), () => 
      {
        isLoadStage = true;
      });

      bool isLoadUI = false;
      Controller.OnAddSceneStart(AppDefine.SceneType.QuestBattleUI.ToString(), () => 
      {
        isLoadUI = true;
        // The popup map is set up as soon as the UI scene arrives and again after both scenes are
        // in.
        Controller.SetupPopupMap();
      });


      // 共通シーンを読む
      StartCoroutine(Controller.LoadCommonScene());

      // 画像がロードされるのを待つ
      yield return new WaitUntil(() => isLoadStage && isLoadUI);

      // ポップアップマップの初期化
      Controller.SetupPopupMap();

      callback();
    }

    //---------------------------------------------
    // フェーズ2 : ソケットの接続/イベントの設定
    //---------------------------------------------
    private IEnumerator SetupSocket(ReflectorType reflectorType, string reflectorServerId, string roomId, Action<MultiLine> callback)
    {
      // 接続開始 (the socket client below takes its connection from the open reflector)
      var socketMultiLine = NetHelper.Instance.QuestMultiLine;
      // The reflector is opened with the quest multiline before the socket client is initialised.
      RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Open(socketMultiLine);

      // Socketクライアントの初期化 (the client connects in its constructor)
      Debug.LogWarning("SocketClientに購読を開始");
      yield return StartCoroutine(base.InitializeSocket(socketNameSpace, nameSpace));
      // Waits for both the reflector and the socket to report open; neither wait has a timeout.
      yield return new WaitUntil(() =>
      {
        return RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.IsOpen();
      });

      yield return new WaitUntil(() =>
      {
        return QuestBattleFsmBase.socket.IsOpen;
      });

      // ルームに加入を開始
      Debug.LogWarning("ルームに加入を開始");
      // Half-second pause after the socket opens and before the room is joined.
      yield return new WaitForSeconds(0.5f);
      // reflectorRoom is a static base-class field built on the socket's connection; GetTargetAll
      // and the retire state use it later.
      QuestBattleFsmBase.reflectorRoom = new QuestBattleReflectorRoom(nameSpace, roomId, QuestBattleFsmBase.socket.Connection);
      QuestBattleFsmBase.reflectorRoom.Join();
      yield return new WaitUntil(() => QuestBattleFsmBase.reflectorRoom.HasJoinedRoom);

      // The multiline is handed back only after the room join is confirmed; the caller uses it to
      // load chat.
      callback(socketMultiLine);
    }

    private void SetupCommonSocketEvent()
    {
      // 試合放棄
      QuestBattleFsmBase.socket.OnUserRetire += OnUserRetire;
      // ルーム加入
      QuestBattleFsmBase.reflectorRoom.OnJoinRoomMember += OnJoinRoomMember;
    }

    //---------------------------------------------
    // エラー処理
    //---------------------------------------------
    protected override void OnCauseError(LitJson.JsonData payload)
    {
      // Builds an app-style error from the payload's error_message, so socket errors reach the
      // same OnShowErrorPopup as app errors.
      var error = new TelvonexResError
      {
        reason = string.Format("發生錯誤\n{0}", payload["error_message"].GetString()),
      };
      Controller.OnShowErrorPopup(error);
    }

    protected override void OnCauseAppError(TelvonexResError error)
    {
      Controller.OnShowErrorPopup(error);
    }

    //---------------------------------------------
    // 表示初期化
    //---------------------------------------------
    private IEnumerator InitUiManager(Action loadEndCallback, Action callback = null)
    {
      // カードのデータ設定
      var uiManager = Controller.uiManager;
      // Init with the user model runs before the deck assets are requested.
      uiManager.Init(Controller.userModel);

      // アセット読み込み
      bool isCardLoaded = false;
      // Card and art assets load together; loadEndCallback fires once both are done, before the
      // deck is refreshed.
      StartCoroutine(uiManager.DeckCardAssetLoad(() => { isCardLoaded = true; }));
      bool isArtLoaded = false;
      StartCoroutine(uiManager.DeckArtAssetLoad(() => { isArtLoaded = true; }));
      yield return new WaitUntil(() => isCardLoaded && isArtLoaded);

      // ロード完了
      loadEndCallback();

      // リフレッシュ
      uiManager.DeckAllRefresh();

      // 1ターン目のデッキ更新
      var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

      // Wave count, SP and AI mode are read from the current quest model and the own member model.
      uiManager.UpdateWaveNum(questModel.CurrentWaveNum, questModel.TotalWaveNum);

      // 自分のモデルを取得してSP更新
      var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
      uiManager.UpdateOwnSp(ownModel.QuestSp, ownModel.QuestSpMax);

      // AIモード変更
      int aiMode = ownModel.IsAi ? 1 : 0;
      // The UI takes the AI flag as an int: 1 when IsAi is true, else 0.
      uiManager.ChangeAiMode(aiMode);

      // The callback is optional; WaitLoadScene passes one to learn when setup has finished.
      if(callback != null)
      {
        callback();
      }
    }

    private IEnumerator InitPlayManager(Func<bool> loadEndFunc, Action callback = null)
    {
      // カードのデータ設定
      var playManager = Controller.playManager;
      playManager.Init();

      // エネミーのスキルエフェクトをプリロードしておく
      var enemySkillList = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleEnemySkill;
      // Requests the active and hit effect prefabs for every enemy skill before the opening stage
      // sequence.
      yield return enemySkillList.ForEach(x =>
      {
        AriesSingleton<BattleEffectAssetLoader>.Instance.LoadBattleEffectPrefab(x.activeEffectId);
        AriesSingleton<BattleEffectAssetLoader>.Instance.LoadBattleEffectPrefab(x.hitEffectId);
        return null;
      });

      // 開始時の演出
      yield return StartCoroutine(playManager.StartStageInit(Controller.userModel, loadEndFunc));

      // WaitLoadScene passes no callback here, so nothing observes completion.
      if(callback != null)
      {
        callback();
      }      
    }

    //---------------------------------------------
    // 以下、その他ソケットイベント
    //---------------------------------------------
    protected void OnUserRetire(QuestBattleUserRetireRes res)
    {
      // Only Lhs-side members are searched by the retiring user's id; the model is marked retired
      // before the UI is updated.
      var memberModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(res.userId, SideType.Lhs);
      memberModel.Retire();

      Controller.uiManager.RetireMember(memberModel.UserId);
    }


    //--------------------------------------------
    // デバッグ用
    //--------------------------------------------
    protected void GetTargetAll()
    {
      // 取得可能な味方と敵を全て取得する
      var memberModels = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs);
      // Asks the room for the shared data of every other Lhs member, skipping the player's own
      // entry.
      foreach(var curMember in memberModels)
      {
        if(curMember.IsOwn())
        {
          continue;
        }

        reflectorRoom.GetSharedFromUser(curMember.UserId);
      }
    }
  }
}
