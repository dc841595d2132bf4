using System;
using Aries.Chat;
using Alice.Data.GvgBattle;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルドバトルのモデル
    /// </summary>
    [Dump]
    public class GvgBattleModel
    {
        /// <summary>
        /// 概略データ
        /// </summary>
        private GvgBattleValue gvg;

        /// <summary>
        /// 詳細データ
        /// </summary>
        private GvgBattleGeneralValue general;

        /// <summary>
        /// 奥義データ
        /// </summary>
        private GvgBattleUltimateArtValue ultimateArt;

        /// <summary>
        /// ギルドバトルの概略モデル
        /// </summary>
        /// <param name="gvg"></param>
        /// <param name="general"></param>
        internal GvgBattleModel(GvgBattleValue gvg, GvgBattleGeneralValue general, GvgBattleUltimateArtValue ultimateArt)
        {
            // All three values are read lazily by the properties, so a null one fails only when a
            // property that needs it is read.
            this.gvg = gvg;
            this.general = general;
            this.ultimateArt = ultimateArt;
        }

        /// <summary>
        /// ギルドバトルID
        /// </summary>
        public int GvgDataId { get { return gvg.gvgDataId; } }

        /// <summary>
        /// 戦闘開始しているか
        /// </summary>
        public bool IsGvgStarted { get { return general.startTime <= general.time; } }

        /// <summary>
        /// 終盤戦か
        /// </summary>
        public bool IsLastSpurt { get { return general.timeLimit - general.time <= TimeSpan.FromMinutes(2.0); } }

        /// <summary>
        /// 戦闘終了しているか
        /// </summary>
        public bool IsGvgFinished { get { return gvg.isGvgFinished; } }

        /// <summary>
        /// 現在のマッチングのルール
        /// </summary>
        public int GvgRule { get { return gvg.gvgRule; } }

        /// <summary>
        /// 攻城戦モードであるか
        /// </summary>
        public bool IsSiegeMode { get { return gvg.siegeMode == (int)Define.GvgBattle.RoomSiege.Easy || gvg.siegeMode == (int)Define.GvgBattle.RoomSiege.Hard; } }

        /// <summary>
        /// 相手ギルドのギルドバトルデータ
        /// </summary>
        public int EnemyGuildDataId { get { return gvg.enemyGuildDataId; } }

        /// <summary>
        /// 自分のギルドのギルドバトルデータ
        /// </summary>
        public int OwnGuildDataId { get { return gvg.ownGuildDataId; } }

        /// <summary>
        /// バトル番号
        /// </summary>
        public int BattleNum { get { return gvg.battleNum; } }

        /// <summary>
        /// リビジョン
        /// </summary>
        public int Revision { get { return general.revision; } }

        /// <summary>
        /// リフレクタサーバ識別子
        /// </summary>
        public string ReflectorServerId { get { return general.reflectorServerId; } }

        /// <summary>
        /// ルームID
        /// </summary>
        public string RoomId { get { return general.roomId; } }

        /// <summary>
        /// 背景種別
        /// </summary>
        public int BackgroundType { get { return general.backgroundType; } }

        /// <summary>
        /// サウンド種別
        /// </summary>
        public int SoundType { get { return general.soundType; } }

        /// <summary>
        /// GVGチャットのルーム
        /// </summary>
        public ChatRoom GvgChatRoom { get { return general.chatRoom; } }

        /// <summary>
        /// ギルドバトル全体の現在時刻
        /// </summary>
        public DateTime Time { get { return general.time; } }

        /// <summary>
        /// ギルドバトルの終了時刻
        /// </summary>
        public DateTime TimeLimit { get { return general.timeLimit; } }

        /// <summary>
        /// ギルドバトルの開始時刻
        /// </summary>
        public DateTime StartTime { get { return general.startTime; } }

        /// <summary>
        /// 攻城戦の時間の長さ
        /// </summary>
        public int SiegeTimeLength { get { return general.siegeTimeLength; } }

        /// <summary>
        /// 突撃の消費SP
        /// </summary>
        public int ChargeUsedSp { get { return general.chargeUsedSp; } }

		/// <summary>
		/// 攻撃の消費SP
		/// </summary>
		public int AttackUsedSp { get { return general.attackUsedSp; } }

		/// <summary>
		/// 回復の消費SP
		/// </summary>
		public int RecoveryUsedSp { get { return general.recoveryUsedSp; } }

		/// <summary>
		/// 指揮交代の消費SP
		/// </summary>
		public int SequenceChangeUsedSp { get { return general.partySequenceChangeUsedSp; } }

		/// <summary>
		/// プッシュ通知が送信されたか
		/// </summary>
		public bool IsNotificationSended { get { return general.isNotificationSended; } }

        /// <summary>
        /// 奥義準備中
        /// </summary>
        public bool IsPrepareUltimateArt()
        {
            // Requires all three: time inside the preparation window, both ends inclusive, and the
            // status still waiting for the battle. A matching status outside the window gives
            // false.
            return 
                ultimateArt.startPrepareTime <= general.time &&
                ultimateArt.endPrepareTime >= general.time &&
                ultimateArt.status == (int)Define.GvgBattle.UltimateArtStatus.WaitUltBattle;
        }

        /// <summary>
        /// 奥義ムービー
        /// </summary>
        public bool IsPlayUltimateMovie()
        {
            // Checks status only, with no time window, unlike the preparation and in-use checks.
            return ultimateArt.status == (int)Define.GvgBattle.UltimateArtStatus.PlayingMovie;
        }

        /// <summary>
        /// 奥義合戦中
        /// </summary>
        public bool IsPlayUltimateAttack()
        {
            return ultimateArt.status == (int)Define.GvgBattle.UltimateArtStatus.PlayingBattle;
        }

        /// <summary>
        /// 奥義使用中
        /// </summary>
        public bool IsPlayUltimateArt()
        {
            // Same shape as the preparation check but uses the main start and end times,
            // inclusive, with the special action status.
            return
                ultimateArt.startTime <= general.time &&
                ultimateArt.endTime >= general.time &&
                ultimateArt.status == (int)Define.GvgBattle.UltimateArtStatus.RoomSpecialAction;
        }
    }
}
