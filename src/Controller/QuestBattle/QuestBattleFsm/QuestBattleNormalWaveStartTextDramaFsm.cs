/*
 * Plays the wave start text animation for a normal wave, then follows onFinish, checking targeting
 * every frame in the meantime.
 */
using System.Collections;
using UnityEngine;
using Arbor;
using Aries.Common;
using Alice.Config;
using Alice.Net.Http.QuestBattle;
using Alice.Model.QuestBattle;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleNormalWaveStartTextDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      // The coroutine starts first, but the target rank reset below still runs in the same frame,
      // before the animation finishes.
      StartCoroutine(PlayWaveStartTextDrama());

      var memberModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
      memberModel.EnemyTargetMemberRank = 0;
    }

    private IEnumerator PlayWaveStartTextDrama()
    {
      yield return StartCoroutine(Controller.uiManager.PlayWaveStart());
      Transition(onFinish);
    }

    private void Update()
    {
      CheckTargetting();
    }
  }
}
