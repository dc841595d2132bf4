/*
 * Hosts the quest battle's full-screen effects and the action to run when one ends. Each Play
 * method stores its action in the single endAction slot and activates the matching effect object,
 * so the latest call wins; wave effects push their numbers and the boss effect its name to a
 * component on the object's parent. EndDirection, called by QuestBattleDirectionView when an
 * effect's animator reaches its End state, runs the stored action.
 */
using Alice.Manager.QuestBattle;
using Alice.Model.Common;
using Aries.Common;
using System;
using UniRx;
using UnityEngine;
using Alice.Model.Tutorial;
using Alice.Manager.Common;

namespace Alice.View.QuestBattle
{
    public class QuestBattleDirectionContainerView : MonoBehaviour
    {
        [SerializeField]
        private GameObject QuestStartObject;

        [SerializeField]
        private GameObject QuestClearObject;

        [SerializeField]
        private GameObject GameOverObject;

        [SerializeField]
        private GameObject TimeOverObject;

        [SerializeField]
        private GameObject WarningObject;

        [SerializeField]
        private GameObject WaveStartObject;

        /// <summary>
        /// Kept after it runs, so each EndDirection call runs it again until a Play method replaces
        /// it; null means ending does nothing.
        /// </summary>
        private Action endAction;

        /// <summary>
        /// Hides the start, clear, game over and warning objects before the first frame; the time
        /// over and wave start objects keep their scene state.
        /// </summary>
        private void Awake()
        {
            QuestStartObject.SetActive(false);
            QuestClearObject.SetActive(false);
            GameOverObject.SetActive(false);
            WarningObject.SetActive(false);
        }

        public void EndDirection()
        {
            if (endAction != null)
            {
                endAction();
            }
        }

        /// <summary>
        /// クエスト開始演出
        /// </summary>
        public void PlayQuestStart(Action action)
        {
            this.endAction = action;
            this.QuestStartObject.SetActive(true);
        }

        /// <summary>
        /// クエスト開始演出（チュートリアル）
        /// </summary>
        public void PlayQuestStartTutorial(Action action, int currentWaveNum, int totalWaveNum)
        {
            this.endAction = action;
            WaveStartObject.transform.parent.GetComponent<QuestBattleWaveStart>().ChangeWaveInfo(currentWaveNum, totalWaveNum);
            this.WaveStartObject.SetActive(true);
        }

        /// <summary>
        /// ウェーブ開始演出
        /// </summary>
        public void PlayWaveStart(Action action)
        {
            // Wave numbers come from the current QuestBattleDataManager battle, while the tutorial
            // versions take them as arguments.
            WaveStartObject.transform.parent.GetComponent<QuestBattleWaveStart>().ChangeWaveInfo(AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.currentWaveNum, AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.totalWaveNum);
            this.endAction = action;
            this.WaveStartObject.SetActive(true);
        }

        /// <summary>
        /// ウェーブ開始演出
        /// </summary>
        public void PlayWaveStartTutorial(int currentWaveNum, int totalWaveNum)
        {
            // Clears any earlier action so the end of this tutorial wave effect triggers nothing.
            this.endAction = null;
            WaveStartObject.transform.parent.GetComponent<QuestBattleWaveStart>().ChangeWaveInfo(currentWaveNum, totalWaveNum);
            this.WaveStartObject.SetActive(true);
        }

        /// <summary>
        /// クエストクリア演出
        /// </summary>
        public void PlayQuestClear(Action action)
        {
            this.endAction = action;
            QuestClearObject.SetActive(true);
        }

        /// <summary>
        /// ライフ全損 ゲームオーバー演出
        /// </summary>
        public void PlayGameOver(Action action)
        {
            this.endAction = action;
            GameOverObject.SetActive(true);
        }

        /// <summary>
        /// 時間切れ ゲームオーバー演出
        /// </summary>
        public void PlayTimeOver(Action action)
        {
            this.endAction = action;
            TimeOverObject.SetActive(true);
        }

        /// <summary>
        /// ボス出現演出
        /// </summary>
        public void PlayBossAppear(Action action, string bossName)
        {
            this.endAction = action;
            WarningObject.SetActive(true);
            // The boss name is set after activation, on the QuestBattleBossApear component of the
            // warning object's parent.
            WarningObject.transform.parent.GetComponent<QuestBattleBossApear>().BossNameChange(bossName);
        }
    }
}
