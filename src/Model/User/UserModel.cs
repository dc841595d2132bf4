using System;
using Aries.Http.Util;
using UnityEngine;

namespace Alice.Model.User
{
    /// <summary>
    /// ユーザーモデル.
    /// </summary>
    public class UserModel
    {
        /// <summary>
        /// Public and writable; GetUserData uses a null record to detect that the player's data has
        /// not been fetched yet.
        /// </summary>
        public Alice.Data.User.UserDataRecord userDataRecord;
        /// <summary>
        /// Config and level-up record are captured when the model is built and are not re-read, so
        /// a changed level needs a new model.
        /// </summary>
        private Alice.Data.User.UserConfigValue config;
        /// <summary>
        /// May be null when the table has no row for the player's level, and then LevelupExp
        /// throws.
        /// </summary>
        private Alice.Data.Mst.UserLevelupMstRecord levelup;

        /// <summary>
        /// ユーザーデータ、コンフィグ、レベルアップマスターデータから作成. 
        /// </summary>
        internal UserModel(Alice.Data.User.UserDataRecord userDataRecord, Alice.Data.User.UserConfigValue config, Alice.Data.Mst.UserLevelupMstRecord levelup)
        {
            this.userDataRecord = userDataRecord;
            this.config = config;
            this.levelup = levelup;
        }

        /// <summary>
        /// ゴールドの取得/設定。
        /// 加算の場合は注意する事。
        /// </summary>
        /// <value>The gold.</value>
        public int Gold 
        { 
            get { return userDataRecord.money; } 
            // Writes straight into the record; adding to it reads and writes non-atomically and
            // does not persist anything by itself.
            set { userDataRecord.money = value; }
        }

        /// <summary>
        /// 総保有コイン数
        /// </summary>
        /// <value>The coin.</value>
        public int Coin 
        { 
            // Coin values come from the shared coin manager, not from this user record.
            get { return AG.Model.CoinMgr.Instance.coinAll; } 
        }

        /// <summary>
        /// 所持無料コイン数
        /// </summary>
        /// <value>The free coin.</value>
        public int freeCoin
        { 
            get { return AG.Model.CoinMgr.Instance.freeCoin; } 
        }

        /// <summary>
        /// 所持有料コイン数
        /// </summary>
        /// <value>The pay coin.</value>
        public int payCoin
        { 
            get { return AG.Model.CoinMgr.Instance.coinPayment; } 
        }

        /// <summary>
        /// 現在のスタミナの最大値.
        /// </summary>
        /// <value>The max stamina.</value>
        public int MaxStamina
        {
            get 
            {
                // Same value as StaminaMax, kept under a second name.
                return userDataRecord.staminaMax;
            }
        }

        /// <summary>
        /// 現在のスタミナ（サーバと自然回復数が加算された値）
        /// </summary>
        public int Stamina
        {
            get
            {
                // When stored stamina is already at or above max it is returned as is, so stamina
                // over the maximum is not capped.
                if(userDataRecord.stamina >= userDataRecord.staminaMax)
                    return userDataRecord.stamina;
                            
                // Recovery is measured from server time so that changing the device clock does not
                // change stamina.
                var currentTime = ServerTime.Now;
                var lastTime = userDataRecord.staminaUpdatedTime;
                var diffTimeSec = (currentTime - lastTime).TotalSeconds;
                // Whole recovery steps only; for example 650 s elapsed with a 300 s interval gives
                // 2. A zero interval divides by zero in double and gives infinity or NaN, and the
                // int cast of that is undefined.
                var heelValue = (int)(diffTimeSec / config.staminaRecoverSec);

                // Capped at max; for example stored 8, recovered 5, max 10 gives 10.
                return Mathf.Min(userDataRecord.stamina + heelValue, userDataRecord.staminaMax);
            }
        }

        /// <summary>
        /// レベルアップ必要経験値の取得
        /// </summary>
        /// <value>The level up exp.</value>
        public int LevelupExp
        {
            get 
            {
                // Throws when no level table row matched the user's level at construction.
                return levelup.levelupExp;
            }
        }

        /// <summary>
        /// GVG合計戦闘数.
        /// </summary>
        /// <value>The gvg total count.</value>
        public int GvgTotalCount
        {
            get
            {
                // Sum of win, lose and draw counts, with no overflow check.
                return GvgWin + GvgLose + GvgDraw;
            }
        }

        /// <summary>
        /// 導入クエストかどうか.
        /// </summary>
        /// <returns><c>true</c> if this instance is tutorial; otherwise, <c>false</c>.</returns>
        public bool IsTutorial()
        {
            // Both the tutorial-pending and tutorial-in-progress statuses count as tutorial.
            return GameStatus == GameStatusType.introductionTutorialIsNotStart 
                || GameStatus == GameStatusType.doingIntroductionTutorial;
        }

        /// <summary>
        /// 導入クエスとをクリアしているか判定する.
        /// </summary>
        /// <returns><c>true</c> if is tutorial; otherwise, <c>false</c>.</returns>
        public bool IsTutorialCompleted()
        {
            // Only the cleared status counts; statuses other than the three tutorial ones return
            // false from both checks.
            return GameStatus == GameStatusType.introductionTutorialCleared;
        }
        #region プロパティ

        /// <summary>
        /// ユーザーID.
        /// </summary>
        /// <value>The user identifier.</value>
        public int UserId
        {
            get { return userDataRecord.userId; }
        }

        /// <summary>
        /// ユーザー名.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return userDataRecord.name; }
        }

        /// <summary>
        /// プレーヤーID.
        /// </summary>
        /// <value>The player identifier.</value>
        public int PlayerId
        {
            get { return userDataRecord.playerId; }
        }

        /// <summary>
        /// 一言コメント.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get { return userDataRecord.comment; }
        }

        /// <summary>
        /// ユーザーが現在設定しているジョブに対するジョブ・ロール情報.
        /// </summary>
        /// <value>The current job role type.</value>
        public int CurrentJobRoleType
        {
            get { return userDataRecord.currentJobRoleType; }
        }

        /// <summary>
        /// ユーザーが現在設定しているジョブのマスターデータid
        /// </summary>
        /// <value>The current job mst identifier.</value>
        public int CurrentJobMstId
        {
            get { return userDataRecord.currentJobMstId; }
        }

        /// <summary>
        /// ユーザーが現在設定しているコスチュームのマスタデータid.
        /// </summary>
        /// <value>The current costume mst identifier.</value>
        public int CurrentCostumeMstId
        {
            get { return userDataRecord.currentCostumeMstId; }
        }

        /// <summary>
        /// ユーザーが現在設定しているユーザー称号のマスターデータid.
        /// </summary>
        /// <value>The current user title mst identifier.</value>
        public int CurrentUserTitleMstId
        {
            get { return userDataRecord.currentUserTitleMstId; }
        }

        /// <summary>
        /// ユーザーの総合力.
        /// </summary>
        /// <value>The current total power.</value>
        public int CurrentTotalPower
        {
            get { return userDataRecord.currentTotalPower; }
        }

        /// <summary>
        /// 現在CPUが操作しているキャラのID.
        /// </summary>
        /// <value>The gvg character mst identifier.</value>
        public int GvgCharacterMstId
        {
            get { return userDataRecord.gvgCharacterMstId; }
        }

        /// <summary>
        /// ゲームのステータス(サーバー側)
        /// </summary>
        /// <value>The type of the game status.</value>
        public GameStatusType GameStatus
        {
            // A raw int is cast to the enum without validation; unknown values go through as
            // unnamed enum values.
            get { return (GameStatusType)userDataRecord.gameStatus; }
        }

        /// <summary>
        /// ユーザーレベル.
        /// </summary>
        /// <value>The level.</value>
        public int Level
        {
            get { return userDataRecord.level; }
        }

        /// <summary>
        /// リーダーカード編成スキルテーブルのマスタデータid.
        /// </summary>
        /// <value>The leader card mst identifier.</value>
        public int LeaderCardMstId
        {
            get { return userDataRecord.leaderCardMstId; }
        }

        /// <summary>
        /// デッキ消費コスト.
        /// </summary>
        /// <value>The deck cost.</value>
        public int DeckCost
        {
            get { return userDataRecord.deckCost; }
        }

        /// <summary>
        /// 持てるカード枚数上限値.
        /// </summary>
        /// <value>The max card.</value>
        public int MaxCard
        {
            get { return userDataRecord.maxCard; }
        }

        /// <summary>
        /// 持てる守護者枚数上限値.
        /// </summary>
        /// <value>The max protector.</value>
        public int MaxProtector
        {
            get { return userDataRecord.maxProtector; }
        }

        /// <summary>
        /// 持てるナイトメア枚数上限値.
        /// </summary>
        /// <value>The max night mare.</value>
        public int MaxNightMare
        {
            get { return userDataRecord.maxNightMare; }
        }

        /// <summary>
        /// 持てるその他枚数上限値.
        /// </summary>
        /// <value>The max other card.</value>
        public int MaxOtherCard
        {
            get { return userDataRecord.maxOtherCard; }
        }

        /// <summary>
        /// 持てるマギア枚数上限値.
        /// </summary>
        /// <value>The max item.</value>
        public int MaxItem
        {
            get { return userDataRecord.maxItem; }
        }

        /// <summary>
        /// フレンド上限値.
        /// </summary>
        /// <value>The max friend.</value>
        public int MaxFriend
        {
            get { return userDataRecord.maxFriend; }
        }

        /// <summary>
        /// お気に入りの神光メンバー(1人目).
        /// </summary>
        /// <value>The favorite akb member1.</value>
        public int FavoriteAkbMember1
        {
            get { return userDataRecord.favoritePridelorMember1; }
        }

        /// <summary>
        /// お気に入りの神光メンバー(2人目).
        /// </summary>
        /// <value>The favorite akb member2.</value>
        public int FavoriteAkbMember2
        {
            get { return userDataRecord.favoritePridelorMember2; }
        }

        /// <summary>
        /// お気に入りの神光メンバー(3人目).
        /// </summary>
        /// <value>The favorite akb member3.</value>
        public int FavoriteAkbMember3
        {
            get { return userDataRecord.favoritePridelorMember3; }
        }

        /// <summary>
        /// 前衛と後衛は入れ替えているかどうか trueなら入れ替えた状態.
        /// </summary>
        /// <value><c>true</c> if this instance is front row change; otherwise, <c>false</c>.</value>
        public bool IsFrontRowChange
        {
            get { return userDataRecord.isFrontRowChange; }
        }

        /// <summary>
        /// 0:通常ユーザー 1:ゲーム内管理者 2：市場管理者
        /// </summary>
        /// <value><c>true</c> if this instance is game master; otherwise, <c>false</c>.</value>
        public int IsGameMaster
        {
            // Despite the Is prefix this is an int role code (0, 1 or 2), not a bool.
            get { return userDataRecord.isGameMaster; }
        }

        /// <summary>
        /// 経験値.
        /// </summary>
        /// <value>The exp.</value>
        public int Exp
        {
            get { return userDataRecord.exp; }
        }

        /// <summary>
        /// スタミナ最大値.
        /// </summary>
        /// <value>The stamina max.</value>
        public int StaminaMax
        {
            get { return userDataRecord.staminaMax; }
        }

        /// <summary>
        /// 前回スタミナ自然回復の数を減算した時間.
        /// </summary>
        /// <value>The stamina updated time.</value>
        public DateTime StaminaUpdatedTime
        {
            // Baseline for stamina recovery in Stamina: elapsed time is measured from here.
            get { return userDataRecord.staminaUpdatedTime; }
        }

        /// <summary>
        /// GVG勝利数.
        /// </summary>
        /// <value>The gvg win.</value>
        public int GvgWin
        {
            get { return userDataRecord.gvgWin; }
        }

        /// <summary>
        /// GVG敗北数.
        /// </summary>
        /// <value>The gvg lose.</value>
        public int GvgLose
        {
            get { return userDataRecord.gvgLose; }
        }

        /// <summary>
        /// GVG引き分け数.
        /// </summary>
        /// <value>The gvg draw.</value>
        public int GvgDraw
        {
            get { return userDataRecord.gvgDraw; }
        }

        /// <summary>
        /// GVG連勝数.
        /// </summary>
        /// <value>The gvg winning.</value>
        public int GvgWinning
        {
            get { return userDataRecord.gvgWinning; }
        }

        /// <summary>
        /// GVG最大連勝数.
        /// </summary>
        /// <value>The gvg max winning.</value>
        public int GvgMaxWinning
        {
            get { return userDataRecord.gvgMaxWinning; }
        }

        /// <summary>
        /// キャラクター実績ポイント（歓喜の歌の名鑑上部トータル強化ボーナスに振り分けたポイント）.
        /// </summary>
        /// <value>The character point.</value>
        public int CharacterPoint
        {
            get { return userDataRecord.characterPoint; }
        }

        /// <summary>
        /// 最終アクセス時間（ログイン時間）.
        /// </summary>
        /// <value>The last access time.</value>
        public DateTime LastAccessTime
        {
            get { return userDataRecord.lastAccessTime; }
        }

        /// <summary>
        /// ユーザの最終ログイン時間.
        /// </summary>
        /// <value>The recent login time.</value>
        public string RecentLoginTime
        {
            // Kept as the raw string from the record and not parsed into a DateTime.
            get { return userDataRecord.recentLoginTime; }
        }

        /// <summary>
        /// デッキ上限数.
        /// </summary>
        /// <value>The max deck number.</value>
        public int MaxDeckNum
        {
            get { return userDataRecord.maxDeckNum; }
        }

        /// <summary>
        /// 各デッキのキャラ上限数.
        /// </summary>
        /// <value>The max deck card number.</value>
        public int MaxDeckCardNum
        {
            get { return userDataRecord.maxDeckCardNum; }
        }

        /// <summary>
        /// 応援を含めたデッキ内のキャラ上限数.
        /// </summary>
        /// <value>The max sub deck card number.</value>
        public int MaxSubDeckCardNum
        {
            get { return userDataRecord.maxSubDeckCardNum; }
        }

        /// <summary>
        /// キャラクター実績ポイントを振ったHPボーナス.
        /// </summary>
        /// <value>The hp character bonus.</value>
        public int HpCharacterBonus
        {
            get { return userDataRecord.hpCharacterBonus; }
        }

        /// <summary>
        /// ウルトラアートポイントを振ったHPボーナス.
        /// </summary>
        /// <value>The hp art bonus.</value>
        public int HpArtBonus
        {
            get { return userDataRecord.hpArtBonus; }
        }

        /// <summary>
        /// キャラクター実績ポイントを振った物理攻撃力ボーナス.
        /// </summary>
        /// <value>The attack character bonus.</value>
        public int AttackCharacterBonus
        {
            get { return userDataRecord.attackCharacterBonus; }
        }

        /// <summary>
        /// キャラクター実績ポイントを振った魔法攻撃力ボーナス.
        /// </summary>
        /// <value>The magic attack character bonus.</value>
        public int MagicAttackCharacterBonus
        {
            get { return userDataRecord.magicAttackCharacterBonus; }
        }

        /// <summary>
        /// ウルトラアートポイントを振った攻撃力ボーナス.
        /// </summary>
        /// <value>The attack art bonus.</value>
        public int AttackArtBonus
        {
            get { return userDataRecord.attackArtBonus; }
        }

        /// <summary>
        /// キャラクター実績ポイントを振った物理防御力ボーナス.
        /// </summary>
        /// <value>The defence character bonus.</value>
        public int DefenceCharacterBonus
        {
            get { return userDataRecord.defenceCharacterBonus; }
        }

        /// <summary>
        /// キャラクター実績ポイントを振った魔法防御力ボーナス.
        /// </summary>
        /// <value>The magic defence character bonus.</value>
        public int MagicDefenceCharacterBonus
        {
            get { return userDataRecord.magicDefenceCharacterBonus; }
        }

        /// <summary>
        /// ウルトラアートポイントを振った防御力ボーナス.
        /// </summary>
        /// <value>The defence art bonus.</value>
        public int DefenceArtBonus
        {
            get { return userDataRecord.defenceArtBonus; }
        }

        /// <summary>
        /// 前回の清掃タスクの更新日時.
        /// </summary>
        /// <value>The cleaning updated time.</value>
        public DateTime CleaningUpdatedTime
        {
            get { return userDataRecord.cleaningUpdatedTime; }
        }

        /// <summary>
        /// 清掃タスク状況(0:未開催、何もしていない状態, 1:進行中, 2:完了, 3:停止中　　※清掃タスクは全キャラ共通).
        /// </summary>
        /// <value>The cleaning status.</value>
        public int CleaningStatus
        {
            get { return userDataRecord.cleaningStatus; }
        }

        #endregion
    }
}
