/*
 * Handles a time-over: it plays the lose sound, sends the quest retire request, plays the
 * time-over animation and then follows onFinish.
 */
using System.Collections;
using UnityEngine;
using Arbor;
using Aries;
using Aries.Common;
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Http.QuestOutBattle;
using Alice.View.Common.Popup;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using System.Collections.Generic;
using Aries.Http;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleTimeOverTextDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;


    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      StartCoroutine(PlayTimeOverDrama());
    }

    private IEnumerator PlayTimeOverDrama()
    {
      // サウンド再生
      soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
      SoundManager.Instance.Play(soundConfig.SeBattleLose);

      // Sent without callbacks and not awaited, so the animation starts at once.
      QuestOutBattleApi.UserQuestRetire();
      yield return StartCoroutine(Controller.uiManager.PlayTimeOverStart());
      Transition(onFinish);
    }
  }
}
