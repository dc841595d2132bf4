using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Arbor;

using Aries.Common;

using Alice.Config;
using Alice.Config.Battle;
using Alice.Manager.BattleCommon;
using Alice.Manager.QuestBattle;
using Alice.Model.QuestBattle;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// ボス山賊 出現演出
    /// </summary>
    public class QuestBattleBossPopDramaFsm : QuestBattleFsmBase
    {
        [SerializeField]
        private StateLink onFinish;

        [SerializeField]
        private GameObject questBossAppear01VAPrefab;

        public override void OnStateBegin()
        {
            StartCoroutine(PlayBossPopDrama());
        }

        /// <summary>
        /// ボス山賊が登場する演出を再生する
        /// </summary>
        private IEnumerator PlayBossPopDrama()
        {
            // One entrance effect is created for each boss on the Rhs side.
            IEnumerable<Vector3> positions = GetBossPopPosition();
            foreach (Vector3 position in positions)
            {
                Instantiate(questBossAppear01VAPrefab, position, Quaternion.identity);
            }

            // The one-second wait is the same for any boss count. With no bosses, nothing is
            // created and the state still transitions after the wait.
            yield return new WaitForSeconds(1f);
            Transition(onFinish);
        }

        IEnumerable<Vector3> GetBossPopPosition()
        {
            // The enemies are read once; the query over them is deferred and only evaluated when the
            // foreach above enumerates it. Each boss's stand is the one its enemy is placed at: the
            // layout for the enemy count, the position for its rank.
            var enemies = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs).ToList();
            IEnumerable<Vector3> positions =
                from member in enemies
                where member.IsBoss
                select FindObjectOfType<BattleResourceManager>().enemyCharacterPositionMap[enemies.Count].positions[member.MemberRank - 1].position;

            return positions;
        }
    }
}
