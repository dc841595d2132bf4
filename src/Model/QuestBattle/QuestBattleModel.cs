/*
 * Read-only view that joins the per-quest values (QuestBattleValue) and the shared battle values
 * (QuestBattleGeneralValue). Both are held by reference, and each property reads through them on
 * every access. Enum properties cast stored ints, and the flag properties combine them: win, lose
 * and outtime count only once the status is StageFinished, and the boss wave is the one whose
 * number equals the total. The factory that builds it rejects null inputs.
 */
using System;
using Alice.Config.QuestBattle;
using Alice.Data.QuestBattle;
using Aries.Chat;

namespace Alice.Model.QuestBattle
{
    [Dump]
    public class QuestBattleModel
    {
        /// <summary>
        /// Neither field is reassigned after construction; properties read through these references
        /// on every access.
        /// </summary>
        private QuestBattleValue quest;
        private QuestBattleGeneralValue general;

        internal QuestBattleModel(QuestBattleValue quest, QuestBattleGeneralValue general)
        {
            this.quest = quest;
            this.general = general;
        }

        /// <summary>
        /// クエストのマスタデータ
        /// </summary>
        public int QuestDataId
        {
            get { return quest.questDataId; }
        }

        /// <summary>
        /// 現在のウェーブ番号
        /// </summary>
        public int CurrentWaveNum
        {
            get { return quest.currentWaveNum; }
        }

        /// <summary>
        /// 現在のウェーブマスタID
        /// </summary>
        public int CurrentWaveMstId
        {
            get { return quest.currentQuestWaveMstId; }
        }

        /// <summary>
        /// 総ウェーブ数
        /// </summary>
        public int TotalWaveNum
        {
            get { return quest.totalWaveNum; }
        }

        /// <summary>
        /// クエストバトルの進行状態
        /// </summary>
        public QuestBattleStatus BattleStatus
        {
            // The cast does no range check, so an int with no matching QuestBattleStatus member
            // makes every status flag below false.
            get { return (QuestBattleStatus) quest.battleStatus; }
        }

        /// <summary>
        /// ウェーブの継続回数
        /// </summary>
        public int Clear
        {
            get { return general.clear; }
        }

        /// <summary>
        /// クエストバトルの結果
        /// </summary>
        public QuestBattleResultType Result
        {
            get { return (QuestBattleResultType) quest.result; }
        }
        
        /// <summary>
        /// Reference time used by IsBeforeStart and RemainTime.
        /// </summary>
        public DateTime Time
        {
            get { return general.time; }
        }

        /// <summary>
        /// クエストバトルの開始時刻
        /// </summary>
        public DateTime StartTime
        {
            get { return general.startTime; }
        }

        /// <summary>
        /// クエストバトルの終了時刻
        /// </summary>
        public DateTime EndTime
        {
            get { return general.endTime; }
        }

        /// <summary>
        /// クエストバトル終了までの残り時間
        /// </summary>
        public TimeSpan RemainTime
        {
            // Plain DateTime subtraction: with endTime 10 minutes after time this gives 10
            // minutes, and once time passes endTime the span is negative.
            get { return general.endTime - general.time; }
        }

        /// <summary>
        /// リフレクタのIPアドレス
        /// </summary>
        public string ReflectorServerId
        {
            get { return general.reflectorServerId; }
        }

        /// <summary>
        /// リフレクタのサーバルームID (QuestBattleのplayRoomId)
        /// </summary>
        public string RoomId
        {
            get { return general.roomId; }
        }

        /// <summary>
        /// クエストチャットルーム
        /// </summary>
        public ChatRoom QuestChatRoom
        {
            get { return general.chatRoom; }
        }

        /// <summary>
        /// 経験値継続回数
        /// </summary>
        public int ContinueCount
        {
            get { return quest.continueCount; }
        }

        /// <summary>
        /// 金の宝箱獲得数
        /// </summary>
        public int GainGoldTreasureNum
        {
            get { return general.gainGoldTreasureNum; }
        }

        /// <summary>
        /// 銀の宝箱獲得数
        /// </summary>
        public int GainSilverTreasureNum
        {
            get { return general.gainSilverTreasureNum; }
        }

        /// <summary>
        /// 銅の宝箱獲得数
        /// </summary>
        public int GainBronzeTreasureNum
        {
            get { return general.gainBronzeTreasureNum; }
        }

        /// <summary>
        /// 必殺技で消費するSP
        /// </summary>
        public int AttackMultiUsedSp
        {
            get { return general.attackMultiUsedSp; }
        }

        /// <summary>
        /// チャージで消費するSP
        /// </summary>
        public int ChargeUsedSp
        {
            get { return general.chargeUsedSp; }
        }


        /// <summary>
        /// Strict comparison, so when Time equals StartTime the battle already counts as started.
        /// </summary>
        public bool IsBeforeStart
        {
            get { return Time < StartTime; }
        }


        public bool IsBossWave
        {
            // With wave 3 of 3 this is true; it relies on currentWaveNum reaching exactly
            // totalWaveNum.
            get { return CurrentWaveNum == TotalWaveNum; }
        }


        public bool IsWaveClear
        {
            get { return BattleStatus == QuestBattleStatus.WaveClear; }
        }

        public bool IsStageFinished
        {
            get { return BattleStatus == QuestBattleStatus.StageFinished; }
        }

        public bool IsWin
        {
            // Result is looked at only after StageFinished, so a Win value during WaveClear still
            // gives false.
            get { return IsStageFinished && Result == QuestBattleResultType.Win; }
        }

        public bool IsLose
        {
            get { return IsStageFinished && Result == QuestBattleResultType.Lose; }
        }

        public bool IsOuttime
        {
            get { return IsStageFinished && Result == QuestBattleResultType.Outtime; }
        }

        public bool IsShowBossStory
        {
            // Only the value 1 turns it on; 0, 2 or any other value gives false.
            get { return quest.enableBossScenario == 1; }
        }
    }
}
