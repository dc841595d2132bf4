/*
 * Leaves a quest battle on retirement: it leaves the reflector room when one exists and switches
 * to the Mypage scene.
 */
using Arbor;
using Aries;
using Aries.Common;
using Aries.Http;
using LitJson;
using Alice.Model.Mission;
using Alice.Model.QuestBattle;
using Alice.Config;
using Alice.Config.QuestBattle;
using Alice.AssetBundle.Effect;
using Alice.AssetBundle.Character;
using Alice.Data.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Manager.QuestBattle;
using UnityEngine;
using Boomlagoon.JSON;
using Alice.View.Common.Popup;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  public class QuestBattleRetireStageFsm : QuestBattleFsmBase
  {
    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      // reflectorRoom is created only when a socket was set up, so an entry from an already
      // cleared quest has none.
      if(reflectorRoom != null)
      {
        // The leave callback is empty and the scene change starts right away, without waiting for
        // the leave to finish.
        reflectorRoom.Leave(() =>
        {
        });
      }

      Controller.OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString());
    }
  }
}
