/*
 * Handles a stage clear. It plays the win sound and the clear animation, calls the wave clear API,
 * and after that completes calls the finalize API; only then does it follow onFinish.
 * AsyncOnStateBegin runs these steps strictly in order, using flags set by each phase's callback.
 * Socket events are attached on entry and torn down on exit. If finalize reports failure, a popup
 * offers a return to Mypage and onFinish is not taken.
 */
using System;
using System.Collections;
using UnityEngine;
using Arbor;
using Aries.Common;
using LitJson;
using Aries.Http;
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Manager.QuestBattle;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Alice.View.Common.Popup;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleStageClearDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    private bool isFinishDrama = false;
    private bool isSendFinalize = false;


    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      SetupSocketEvent();
      StartCoroutine(AsyncOnStateBegin());
    }

    public override void OnStateEnd()
    {
      TeardownSocketEvent();
    }

    public IEnumerator AsyncOnStateBegin()
    {
      //----------------------------------------
      // フェーズ1 : 制限時間・ドラマ演出
      //------------------------------- ---------
      isFinishDrama = false;
      // 時間内勝利演出
      StartCoroutine(PlayStageClearDrama(() =>
      {
        isFinishDrama = true;
      }));

      yield return new WaitUntil(() => isFinishDrama);

      //----------------------------------------
      // フェーズ2  : API送信
      //------------------------------- ---------
      // クリア報酬生成のAPIを叩く
      bool isFinishSendWaveClear = false;
      // Wave clear is awaited before finalize is sent; it sends the shared currentWaveMstId set
      // during stage loading or wave updates.
      StartCoroutine(SendWaveClearToServer(() =>
      {
        isFinishSendWaveClear = true;
      }));
      yield return new WaitUntil(() => isFinishSendWaveClear);

      // Finalize APIを叩く
      StartCoroutine(SendFinalizeStageToServer(() =>
      {
        // Reached only when finalize reports success.
        Transition(onFinish);
      }));
    }

    //---------------------------------------------
    // フェーズ1 : ドラマ演出
    //---------------------------------------------
    private IEnumerator PlayStageClearDrama(Action callback)
    {
      // Resolved again here rather than relying on the initial state's assignment.
      soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
      SoundManager.Instance.Play(soundConfig.SeBattleWin);

      // 全て死亡した演出
      yield return Controller.uiManager.PlayClear();

      // コールバック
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
      bool isApiFinish = false;
      // Errors go to the error popup and leave isApiFinish false, so the loop below keeps polling
      // once per frame.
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

    private IEnumerator SendFinalizeStageToServer(Action callback)
    {
      // 結果送信
      bool isFinish = false;
      QuestBattleApi.FinalizeStageForUser(res =>
      {
        // On failure isFinish stays false, so the wait below never ends; the OK popup's callback
        // to Mypage is the way out.
        if(res.success)
        {
          isFinish = true;
        }
        else
        {
          // 失敗時
          var message = "結果取得失敗。\n回到我的頁面。";
          Action successCallback = ()=>
          {
            Controller.OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString());
          };
          var popupInitData = new GeneralPopupView.InitData(message, successCallback);

          Controller.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", popupInitData, ()=>
          {
          });
        }
      },
      Controller.OnShowErrorPopup);
      
      yield return new WaitUntil(() => isFinish);

      // コールバック
      if(callback != null)
      {
        callback();
      }
    }
  }
}
