/*
 * Ends the battle scene when the state is entered. It leaves the reflector room if one exists,
 * then picks the next scene from the controller's quest start type. Created, joined and
 * reconnected quests hand off to a QuestOutBattle controller extension added to this GameObject;
 * every other start type goes to the Mypage scene by name.
 */
using Alice.Config.QuestBattle;
using Alice.Model.QuestBattle;
using Aries.Http;
using Alice.View.QuestBattle;
using Aries.Common;
using Alice.Net.Socket.QuestBattle;
using Alice.Config.Battle;
using UnityEngine;
using UniRx;
using Alice.Config.QuestMenu;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// Stageクリアシーン遷移Fsm.
    /// </summary>
    public class QuestBattleFinishStageFsm : QuestBattleFsmBase
    {
        /// <summary>
        /// ステートの開始時処理.
        /// </summary>
        public override void OnStateBegin()
        {
			if (reflectorRoom != null)
			{
                // The leave callback is empty, so the scene transition below starts without
                // waiting for the leave to finish.
                reflectorRoom.Leave(() => {
                    return;
                });
			}

            switch (Controller.QuestStartType)
            {
                case QuestStartType.CreateBattle:
                case QuestStartType.JoinBattle:
                case QuestStartType.RestartFromDisconnect:
                    // クエストが途中でクリアー条件を満たしてしまうケースがあると
                    // そのまま戦闘シーンからさようなら
                    // なので、サーバからの戦闘結果はリクエスト後に行われる
                    var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
                    // The component is added now but used only inside the transition callback,
                    // which captures questModel as fetched at state entry and reads its
                    // QuestDataId when the callback runs.
                    var extension = gameObject.AddComponent<ControllerExtension.QuestOutBattle.QuestOutBattleControllerExtension>();

                    Controller.OnTransitionSceneStart(() =>
                    {
                        extension.TransitionFromQuestBattle(Controller.QuestStartType, Controller.QuestStageMstId, questModel.QuestDataId);
                    });
                    break;
                default:
                    // Mypage
                    Controller.OnTransitionSceneStart(Config.AppDefine.SceneType.Mypage.ToString(), false);
                    break;
            }
        }
    }
}
