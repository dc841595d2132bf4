/*
 * Singleton store for GvG battle data used by the GvG API code. Callers set the public fields
 * directly. Clear sets the enumerable and value fields to null, empties the two lists in place and
 * reloads the user record.
 */
using System.Linq;
using System.Collections.Generic;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.GvgBattle;
using Alice.Data.User;

namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// GvgBattle の API 用のデータを保持している
    /// </summary>
    public class GvgBattleDataManager : AriesSingleton<GvgBattleDataManager>
    {
        #region Gvgの状態
        /// <summary>
        /// These stay null until a caller sets them and return to null on Clear, so readers must
        /// allow for null.
        /// </summary>
        public IEnumerable<GvgBattleCardRecord> gvgBattleCard;
        public IEnumerable<GvgBattleCounterFlagRecord> gvgBattleCounterFlag;
        public IEnumerable<GvgBattleDeckRecord> gvgBattleDeck;
        public IEnumerable<GvgBattleGuildMemberRecord> gvgBattleGuildMember;
        public IEnumerable<GvgBattleGuildRecord> gvgBattleGuild;
        public IEnumerable<GvgBattleHistoryRecord> gvgBattleHistory;
        public IEnumerable<GvgBattleUserArtRecord> gvgBattleUserArt;
        public IEnumerable<GvgBattleUltimateArtInfo> gvgBattleUltimateArtInfo;
        public GvgBattleGeneralValue gvgBattleGeneral;
        public GvgBattleSiegeValue gvgBattleSiege;
        public GvgBattleUltimateArtValue gvgBattleUltimateArt;
        public GvgBattleValue gvgBattle;

        /// <summary>
        /// Clear empties these lists in place rather than replacing them, so a reference taken
        /// earlier ends up empty too.
        /// </summary>
        public List<GvgBattleSharedFromUserRecord> gvgBattleSharedFromUser = new List<GvgBattleSharedFromUserRecord>();
        public List<GvgBattleArtRecord> gvgBattleArt = new List<GvgBattleArtRecord>();

        public UserDataRecord user;
        #endregion

        /// <summary>
        /// メモリ上に保持している情報をクリアする
        /// </summary>
        public void Clear()
        {
            gvgBattleCard = null;
            gvgBattleCounterFlag = null;
            gvgBattleDeck = null;
            gvgBattleGuildMember = null;
            gvgBattleGuild = null;
            gvgBattleHistory = null;
            gvgBattleUserArt = null;
            gvgBattleGeneral = null;
            gvgBattleSiege = null;
            gvgBattleUltimateArt = null;
            gvgBattle = null;
            gvgBattleUltimateArtInfo = null;
            gvgBattleArt.Clear();
            gvgBattleSharedFromUser.Clear();
            // The user record is read again from the local Rdb store synchronously; with no
            // record, FirstOrDefault leaves user null.
            user = AriesSingleton<Rdb>.Instance.GetDataSync<UserDataRecord>(null).FirstOrDefault();
        }
    }
}
