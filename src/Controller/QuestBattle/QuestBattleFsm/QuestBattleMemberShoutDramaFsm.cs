/*
 * A pass-through state: on entry it immediately follows its onFinish link, with no drama or
 * waiting.
 */
using UnityEngine;
using Arbor;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleMemberShoutDramaFsm : QuestBattleFsmBase
  {
    [SerializeField]
    private StateLink onFinish;

    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      Transition(onFinish);
    }
  }
}
