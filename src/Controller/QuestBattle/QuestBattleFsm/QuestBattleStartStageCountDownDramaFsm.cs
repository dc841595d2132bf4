/*
 * Shows the pre-start countdown. If the quest has not started yet, the seconds until StartTime are
 * counted down on screen before following onFinish; otherwise it moves on at once.
 */
using System.Collections;
using UnityEngine;
using Arbor;
using Aries.Common;
using Alice.Config;
using RenvaNix.Manager.Sound;
using Alice.Model.QuestBattle;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleStartStageCountDownDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      // タイマーセットはModel側で処理済み
      var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
      if(!questModel.IsBeforeStart)
      {
        // 既に開始前ではない
        Transition(onFinish);
        return;
      }

      // タイムスパンで秒数取得
      var duration = questModel.StartTime - questModel.Time;
      // Uses the total seconds of the TimeSpan, so 1m05s gives 65.
      int countSec = (int)duration.TotalSeconds;
      // The int cast truncates, so 4.9 seconds becomes 4; a start time already passed gives a
      // count of zero or below.
      StartCoroutine(PlayCountDownDrama(countSec));
    }

    private IEnumerator PlayCountDownDrama(int count)
    {
      // カウントダウン演出を開始
      yield return StartCoroutine(Controller.uiManager.PlayCountDownStart(count));

      Transition(onFinish);
    }
  }
}
