/*
 * Handles winning a normal wave. It sends the wave clear request, then waits until that request
 * has completed and a socket schedule message has reported a new wave, followed by a GetInfo
 * reload. The schedule handler compares the pushed wave master id with currentWaveMstId, stores
 * the new id and starts the reload, whose callback raises isFinishReloadGetInfo. After the wait, a
 * time-out sends the machine directly to the game over drama; otherwise it follows onFinish.
 * Socket events are attached on entry and torn down on exit, and targeting is checked every frame.
 */
using System;
using System.Collections;
using UnityEngine;
using Arbor;
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Model.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Manager.QuestBattle;
using LitJson;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleWaveWinDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    /// <summary>
    /// Reset on entry and set only by the schedule handler's reload. For example, with a stored id
    /// of 3, a push of 4 updates the field and starts the reload, while a repeated 3 does nothing
    /// and the state keeps waiting.
    /// </summary>
    private bool isFinishReloadGetInfo = false;

    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      // Handlers are attached before any waiting starts.
      SetupSocketEvent();

      // ステータスの初期化
      isFinishReloadGetInfo = false;
      StartCoroutine(AsyncOnStateBegin());

    }

    public override void OnStateEnd()
    {
      TeardownSocketEvent();
    }

    public IEnumerator AsyncOnStateBegin()
    {
      // 報酬取得
      bool isFinishSendWaveClear = false;
      StartCoroutine(SendWaveClearToServer(() =>
      {
        isFinishSendWaveClear = true;
      }));

      // クリアのAPIが終了し、最新情報が更新されるのを待つ
      yield return new WaitUntil(() => isFinishSendWaveClear && isFinishReloadGetInfo);

      // クエストの終了しているかチェック(時間切れ検知)
      var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
      // A time-out here goes straight to GameOverTextDrama, bypassing onFinish.
      if(questModel.IsOuttime)
      {
        TransitionDirect(QuestBattleState.GameOverTextDrama);
      }
      else
      {
        Transition(onFinish);
      }
    }

    private IEnumerator ReloadGetInfo(Action callback)
    {
      var isFinishGetInfo = false;
      // The response is not read; only completion is signalled, and errors show a popup and leave
      // the flag false.
      QuestBattleApi.GetInfo(res =>
      {
        isFinishGetInfo = true;
      },
      Controller.OnShowErrorPopup);

      yield return new WaitUntil(() => isFinishGetInfo);
      if(callback != null)
      {
        callback();
      }
    }

    //---------------------------------------------
    // フェーズ2 : API送信
    //---------------------------------------------
    private IEnumerator SendWaveClearToServer(Action callback)
    {
      // 報酬取得
      var isApiFinish = false;
      // Sends currentWaveMstId as it stands when the request is made.
      QuestBattleApi.WaveClear(currentWaveMstId, res =>
      {
        isApiFinish = true;
      },
      Controller.OnShowErrorPopup);

      while (!isApiFinish)
      {
        yield return null;
      }

      // コールバック
      if(callback != null)
      {
        callback();
      }
    }

    //---------------------------------------------
    // ソケット受信 : 他のクエスト挑戦者
    //---------------------------------------------
    protected override void OnSystemScheduleInfo(QuestBattleSystemScheduleInfoRes res)
    {
      // 現在のWave情報の更新
      var getCurrentWaveMstId = res.questSituationHistory.questData.currentQuestWaveMstId;

      // MasterIDが更新されていたらwave終了とみなす
      if(currentWaveMstId != getCurrentWaveMstId)
      {
        //  WaveMstIDの更新
        currentWaveMstId = getCurrentWaveMstId;

        // 現在の情報を取得し、ステータス更新が終わるのを待つ
        StartCoroutine(ReloadGetInfo(() =>{ isFinishReloadGetInfo = true; }));
      }
    }

    //=========================================
    // フレーム毎処理
    //=========================================
    private void Update()
    {
      CheckTargetting();
    }
  }
}
