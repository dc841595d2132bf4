/*
 * Plays the short drama shown when the player creates and joins a battle, then routes to the next
 * state. The initial stage state sets the boss-wave flag through SetTransitionState before this
 * state begins. When the flag is set, the state moves straight to its boss-wave link. Otherwise it
 * resets the player's target ranks, starts the wave start animation and follows onFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Arbor;
using Aries;
using Aries.Common;
using LitJson;
using Alice.Config;
using Alice.Config.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.View.QuestBattle;
using Alice.Model.QuestBattle;
using JsonObject = System.Collections.Generic.Dictionary<string, System.Object>;
using Aries.Http;
using Alice.Config.Battle;
using Alice.View.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleJoinMeDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;
    [SerializeField]
    private StateLink onFinishInBossWave;

    private bool isJoinInBossWave;

    //--------------------------------
    // カスタム
    //--------------------------------
    public void SetTransitionState(bool isJoinInBossWave)
    {
      this.isJoinInBossWave = isJoinInBossWave;
    }

    public override void OnStateBegin()
    {
      StartCoroutine(PlayJoinMeDrama());
    }

    private IEnumerator PlayJoinMeDrama()
    {
      // Both branches transition in the same frame the state begins; the coroutine does no
      // waiting.
      if(isJoinInBossWave)
      {
        // BOSSウェーブではボス登場後に
        Transition(onFinishInBossWave);
      }
      else
      {
        // 開始時のCenter演出を待つ等無し
        var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
        ownModel.EnemyTargetMemberRank = 0;
        ownModel.OwnTargetMemberRank = 0;

        // 再生タイミングはドラマ再生と合わせる
        StartCoroutine(Controller.uiManager.PlayWaveStart());

        Transition(onFinish);     
      }
      yield break;
    }
  }
}
