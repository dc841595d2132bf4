using Arbor;
using Aries;
using Aries.Common;
using Aries.Http;
using Aries.Core.Local;
using LitJson;
using Alice.Manager.Util;
using Alice.Model.Board;
using Alice.Model.Mypage;
using Alice.Model.Mission;
using Alice.Model.Proxy;
using Alice.Model.QuestBattle;
using Alice.Model.Footer;
using Alice.Model.Timeline;
using Alice.Config;
using Alice.Config.QuestBattle;
using Alice.Config.QuestBattle.Command;
using Alice.AssetBundle.Effect;
using Alice.AssetBundle.Character;
using Alice.Data.QuestBattle;
using Alice.Dto.QuestBattle;
using Alice.Dto.QuestBattle.ClientObject;
using Alice.Dto.Proxy;
using Alice.Net.Http.Mypage;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Http.CentralAquarium;
using RenvaNix.FsmCore;
using Alice.View.QuestBattle.Scene.UIScene;
using Alice.View.QuestBattle.BattlePopup.MoveInfo;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Manager.Scene;
using Alice.Manager.Proxy;
using Alice.Manager.QuestBattle;
using Alice.Manager.QuestBattle.Command.ClientCommand;
using Alice.View.QuestBattle.BattlePopup.TurnEnd;
using UnityEngine;
using Alice.View.Mypage;
using Alice.Manager.Mypage;
using Boomlagoon.JSON;
using Alice.Record.Mst;
using Alice.Manager.Mst;
using Alice.View.Common.Popup;
using Alice.View.Common.NotificationFlag;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using RenvaNix.Model.Message;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
  /// <summary>
  /// Leaves the room when there is one and returns to the home page. It does not wait for the leave
  /// callback, so the scene change can start first.
  /// </summary>
  public class QuestBattleRetireStageFsm : QuestBattleFsmBase
  {
    //--------------------------------
    // カスタム
    //--------------------------------
    public override void OnStateBegin()
    {
      if(reflectorRoom != null)
      {
        reflectorRoom.Leave(() =>
        {
        });
      }

      Controller.OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString());
    }
  }
}
