/*
 * Keeps the state of the quest battle in progress as a stored value: quest and stage ids, wave
 * counters, status, result and continue count.
 */
using System;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
    [Serializable]
    [Dump]
    [MsgpackTypemap]
    public class QuestBattleValue : StoredValueBase
    {
        public int questDataId;
        public int battleNum;
        public int currentWaveNum;
        public int totalWaveNum;
        public int questStageMstId;
        public int currentQuestWaveMstId;
        public int isRare;
        public int battleStatus;
        public int result;
        public int enableBossScenario;
        public int continueCount;

        /// <summary>
        /// Copies only five fields from the situation data; questDataId, battleNum, totalWaveNum,
        /// questStageMstId, isRare and enableBossScenario keep whatever they held before.
        /// </summary>
        public void LoadSituation (QuestBattleSituationQuestData data)
        {
            this.currentWaveNum = data.currentWaveNum;
            this.battleStatus = data.battleStatus;
            this.currentQuestWaveMstId = data.currentQuestWaveMstId;
            this.result = data.result;
            this.continueCount = data.continueCount;
        }
    }
}
