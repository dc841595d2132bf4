/*
 * A state with an onFinish link whose OnStateBegin does nothing, so entering it never triggers a
 * transition from this class.
 */
using Arbor;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Model.QuestBattle;
using UnityEngine;
using Alice.Config;
using Alice.Config.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.View.QuestBattle;
using Alice.View.Common;
using Alice.View.Common.Popup;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleRewardCollectDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    public override void OnStateBegin()
    {
    }
  }
}
