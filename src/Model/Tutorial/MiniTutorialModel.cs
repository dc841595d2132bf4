/*
 * Reports, from two per-user records, whether each kind of mini tutorial is finished and which
 * message to show while a feature is not yet available. IsMiniTutorialFinishedByType maps each
 * listed MiniTutorialType to one boolean field of the flags record, t01 through t22.
 * GetDisableMessageByType maps three types to string fields of the message record that share those
 * field names. The named properties are fixed shortcuts into these two lookups. Check ExitsRecord
 * first, because the listed flag lookups read fields of the flags record, which may be null.
 */
using Alice.Data.Tutorial;

namespace Alice.Model.Tutorial
{
    /// <summary>
    /// UserMiniTutorialDataRecord,UserMiniTutorialDisableMessageRecordをラップする。
    /// </summary>
    [Dump]
    public class MiniTutorialModel
    {

        /// <summary>
        /// Flags record. ExitsRecord tests only this field, and a null here makes UserId and every
        /// listed flag lookup throw.
        /// </summary>
        private UserMiniTutorialDataRecord userMiniTutorialDataRecord;
        /// <summary>
        /// Message record, read only by GetDisableMessageByType for t01, t08 and t10. ExitsRecord
        /// does not test it, so it can be null while ExitsRecord is true.
        /// </summary>
        private UserMiniTutorialDisableMessageRecord userMiniTutorialDisableMessageRecord;

        public MiniTutorialModel (UserMiniTutorialDataRecord userMiniTutorialDataRecord, UserMiniTutorialDisableMessageRecord userMiniTutorialDisableMessageRecord) {
            this.userMiniTutorialDataRecord = userMiniTutorialDataRecord;
            this.userMiniTutorialDisableMessageRecord = userMiniTutorialDisableMessageRecord;
        }

        /// <summary>
        /// Read from the flags record, so it needs ExitsRecord to be true.
        /// </summary>
        public int UserId {
            get {
                return userMiniTutorialDataRecord.userId;
            }
        }

        /// <summary>
        /// ギルドがマイページに出現してるかどうか
        /// </summary>
        /// <value><c>true</c> if has guild released; otherwise, <c>false</c>.</value>
        public bool HasGuildReleased {
            // Flag t01. Its disable message is GuildDisableMessage, read from the message record's
            // t01.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.GuildRelease);
            }
        }

        /// <summary>
        /// クエストイベントがマイページに出現してるかどうか
        /// </summary>
        /// <value><c>true</c> if has quest event released; otherwise, <c>false</c>.</value>
        public bool HasQuestEventReleased {
            // Flag t08, paired with QuestEventDisableMessage from message field t08.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.QuestEventRelease);
            }
        }

        /// <summary>
        /// ギルドクエストがマイページに出現してるか
        /// </summary>
        /// <value><c>true</c> if has quest unit released; otherwise, <c>false</c>.</value>
        public bool HasQuestUnitReleased {
            // Flag t10, paired with QuestUnitDisableMessage from message field t10.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.QuestUnitRelease);
            }
        }

        /// <summary>
        /// マイページに特典チュートリアルでるかどうか
        /// </summary>
        /// <value><c>true</c> if is mypage mini tutorial finished; otherwise, <c>false</c>.</value>
        public bool isMypageMiniTutorialFinished {
            // Flag t14, read through the MypageTutorial case.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.MypageTutorial);
            }
        }

        /// <summary>
        /// 敵憎悪状態クリア後に出現するチュートリアル
        /// </summary>
        /// <value><c>true</c> if has hatred cleared; otherwise, <c>false</c>.</value>
        public bool HasHatredCleared {
            // Flag t22, the last field the switch maps.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.AfterHatredClear);
            }
        }

        /// <summary>
        /// クエストイベントの簡易チュートリアルが終わっているか
        /// </summary>
        /// <value><c>true</c> if is quest event release tutorial finished; otherwise, <c>false</c>.</value>
        public bool isQuestEventReleaseTutorialFinished {
            // Flag t09, the tutorial entry that follows the QuestEventRelease flag t08.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.QuestEventReleaseTutorial);
            }
        }

        /// <summary>
        /// クエストユニットの簡易チュートリアルが終わっているか
        /// </summary>
        /// <value><c>true</c> if is quest unit release tutorial finished; otherwise, <c>false</c>.</value>
        public bool isQuestUnitReleaseTutorialFinished {
            // Flag t11, which follows the QuestUnitRelease flag t10.
            get {
                return IsMiniTutorialFinishedByType(MiniTutorialType.QuestUnitReleaseTutorial);
            }
        }

        /// <summary>
        /// ギルドチュートリアルが出現条件を満たしてない時表示するメッセージ
        /// </summary>
        /// <value>The guild disable message.</value>
        public string GuildDisableMessage {
            // Uses the GuildRelease message field t01, the same number as the HasGuildReleased
            // flag.
            get {
                return GetDisableMessageByType(MiniTutorialType.GuildRelease);
            }
        }

        /// <summary>
        /// クエストイベントチュートリアルが出現条件を満たしてない時表示するメッセージ
        /// </summary>
        /// <value>The quest event disable message.</value>
        public string QuestEventDisableMessage {
            // Reads message field t08, so the message record must be non-null.
            get {
                return GetDisableMessageByType(MiniTutorialType.QuestEventRelease);
            }
        }

        /// <summary>
        /// ギルドクエストチュートリアルが出現条件を満たしてない時表示するメッセージ
        /// </summary>
        /// <value>The quest unit disable message.</value>
        public string QuestUnitDisableMessage {
            get {
                return GetDisableMessageByType(MiniTutorialType.QuestUnitRelease);
            }
        }

        /// <summary>
        /// UserMiniTutorialDataRecord,UserMiniTutorialDisableMessageRecordが
        /// RDBに保存されており、取得したrecordが存在するか
        /// </summary>
        /// <value><c>true</c> if exits record; otherwise, <c>false</c>.</value>
        public bool ExitsRecord {
            // True exactly when the flags record is non-null.
            get {
                return userMiniTutorialDataRecord != null;
            }
        }

        /// <summary>
        /// マイページからタップすると出現するミニチュートリアルが終わっているか
        /// </summary>
        /// <returns><c>true</c>, if mini tutorial finished by type was ised, <c>false</c> otherwise.</returns>
        public bool IsMiniTutorialFinishedByType(MiniTutorialType type) {

            // Types map to fields in numbering order, from GuildRelease at t01 through
            // AfterHatredClear at t22, with 22 cases in all. Example: DeckEditTutorial returns
            // t03. The flags record must be non-null for these cases.
            switch (type) {
                case MiniTutorialType.GuildRelease:
                    return userMiniTutorialDataRecord.t01;
                case MiniTutorialType.GuildReleaseTutorial:
                    return userMiniTutorialDataRecord.t02;
                case MiniTutorialType.DeckEditTutorial:
                    return userMiniTutorialDataRecord.t03;
                case MiniTutorialType.CharacterSelectTutorial:
                    return userMiniTutorialDataRecord.t04;
                case MiniTutorialType.NightmareDetailTutorial:
                    return userMiniTutorialDataRecord.t05;
                case MiniTutorialType.GachaTutorialTutorial:
                    return userMiniTutorialDataRecord.t06;
                case MiniTutorialType.CardMergeTutorial:
                    return userMiniTutorialDataRecord.t07;
                case MiniTutorialType.QuestEventRelease:
                    return userMiniTutorialDataRecord.t08;
                case MiniTutorialType.QuestEventReleaseTutorial:
                    return userMiniTutorialDataRecord.t09;
                case MiniTutorialType.QuestUnitRelease:
                    return userMiniTutorialDataRecord.t10;
                case MiniTutorialType.QuestUnitReleaseTutorial:
                    return userMiniTutorialDataRecord.t11;
                case MiniTutorialType.BeforeJoinGuildTutorial:
                    return userMiniTutorialDataRecord.t12;
                case MiniTutorialType.AfterJoinGuildTutorial:
                    return userMiniTutorialDataRecord.t13;
                case MiniTutorialType.MypageTutorial:
                    return userMiniTutorialDataRecord.t14;
                case MiniTutorialType.SubEquipmentTutorial:
                    return userMiniTutorialDataRecord.t15;
                case MiniTutorialType.GachaFirstGetSSRare:
                    return userMiniTutorialDataRecord.t16;
                case MiniTutorialType.GvgTutorial:
                    return userMiniTutorialDataRecord.t17;
                case MiniTutorialType.DeckEditTutorialSec:
                    return userMiniTutorialDataRecord.t18;
                case MiniTutorialType.EnergeSavingTutorial:
                    return userMiniTutorialDataRecord.t19;
                case MiniTutorialType.GvgConversationTutorial:
                    return userMiniTutorialDataRecord.t20;
                case MiniTutorialType.BgmChangeTutorial:
                    return userMiniTutorialDataRecord.t21;
                case MiniTutorialType.AfterHatredClear:
                    return userMiniTutorialDataRecord.t22;
                default:
                    // A type without a case counts as finished, so a new MiniTutorialType is
                    // treated as done until it is given a field here.
                    return true;
            }

        }

        /// <summary>
        /// 上記TutorialTypeが出現条件を満たしてないとき表示するメッセージ
        /// </summary>
        /// <returns>The disable message by type.</returns>
        private string GetDisableMessageByType(MiniTutorialType type) {

            // Only the three release types have messages, each in the message field whose number
            // matches its flag: GuildRelease t01, QuestEventRelease t08, QuestUnitRelease t10.
            switch (type) {
                case MiniTutorialType.QuestEventRelease:
                    return userMiniTutorialDisableMessageRecord.t08;
                case MiniTutorialType.QuestUnitRelease:
                    return userMiniTutorialDisableMessageRecord.t10;
                case MiniTutorialType.GuildRelease:
                    return userMiniTutorialDisableMessageRecord.t01;
                default:
                    // Every other type, including those with flags such as MypageTutorial, has no
                    // message field here.
                    return string.Empty;
            }
        }
    }
}
