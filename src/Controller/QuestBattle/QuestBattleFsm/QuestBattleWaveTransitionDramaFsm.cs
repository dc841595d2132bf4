/*
 * Runs between waves. It disables the action buttons, waits for the play manager's wave change
 * sequence, then picks the boss or normal wave link from the updated quest model. On exit it
 * refreshes the treasure counts and wave number on the UI. Targeting is checked every frame.
 */
using System.Collections;
using UnityEngine;
using Arbor;
using Aries.Common;
using LitJson;
using Alice.Config;
using Alice.Net.Http.QuestBattle;
using Alice.Model.QuestBattle;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleWaveTransitionDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinishToNormalWave;
    [SerializeField]
    private StateLink onFinishToBossWave;

    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      StartCoroutine(PlayWaveTransitionDrama());
    }

    public override void OnStateEnd()
    {
      // 報酬数とWaveカウントを入力
      var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
      // Done on exit so the UI shows the counts and wave number after the wave change.
      Controller.uiManager.SetRewardCount(questModel.GainGoldTreasureNum, questModel.GainSilverTreasureNum, questModel.GainBronzeTreasureNum);
      Controller.uiManager.UpdateWaveNum(questModel.CurrentWaveNum, questModel.TotalWaveNum);
    }

    private IEnumerator PlayWaveTransitionDrama()
    {
      var uiManager = Controller.uiManager;
      uiManager.AllActionButtonActivate(false);

      // Awaited so that IsBossWave below is read after the wave change sequence has run.
      yield return StartCoroutine(Controller.playManager.OnWaveChange());

      var current = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
      if(current.IsBossWave)
      {
        Transition(onFinishToBossWave);
      }
      else
      {
        Transition(onFinishToNormalWave);
      }
    }

    private void Update()
    {
      CheckTargetting();
    }
  }
}
