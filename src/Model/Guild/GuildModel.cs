/*
 * Holds one guild's data together with its title master, role masters and configs, and derives
 * member rankings, role capacity checks and the countdowns to the next Gvg battle start and end.
 * Time-type fields arrive as bit masks, which the static converters turn into index lists.
 * GetGvgFirstTimetable and GetGvgSecondTimetable pick timetables from those lists, and the
 * countdown getters compare those timetables' times of day with ServerTime.Now through
 * GetDifferenceTimeSpan. IsAffiliation (own guild and existing) picks the branch: an affiliated
 * guild follows its own two timetables and may switch to an ultimate-battle config read from Kvs,
 * while any other guild scans every configured timetable. The member list is set after
 * construction, and subclasses override the ownership, applying and authority flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Gvg;
using Alice.Data.Guild;
using Alice.Model.Character;
using Alice.Model.Config;
using Aries.Common;
using Aries.Http.Util;
using Alice.Net.Http.GvgOutBattle;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.Guild
{
    public class GuildModel
    {
        /// <summary>
        /// Members in the order they were set; the public GuildUserModelList getter hands out a
        /// re-sorted copy instead of this list.
        /// </summary>
        protected List<GuildUserModel> guildUserModelList;

        /// <summary>
        /// Starts with an empty member list and marks the guild as own and not applying;
        /// SetGuildUserModelList fills the members later, and GuildOtherGuildModel and
        /// GuildOwnGuildModel overwrite the flags in their own constructors.
        /// </summary>
        public GuildModel(GuildDataModel guildDataModel, GuildTitleMstModel guildTitleMstModel,
                          List<GuildRoleMstModel> guildRoleMstList, GuildConfigModel guildConfigModel,
                          GvgConfigModel gvgConfigModel)
        {
            GuildDataModel = guildDataModel;
            guildUserModelList = new List<GuildUserModel>();
            GuildTitleMstModel = guildTitleMstModel;
            GuildRoleMstList = guildRoleMstList;
            GuildConfigModel = guildConfigModel;
            GvgConfigModel = gvgConfigModel;
            IsOwnGuild = true;
            IsApplying = false;
            HasJoinedToday = false; // Guild モデルの初期化時は判定しない
        }

        public GuildDataModel GuildDataModel { get; private set; }

        public GuildTitleMstModel GuildTitleMstModel { get; private set; }

        public List<GuildRoleMstModel> GuildRoleMstList { get; private set; }

        public GuildConfigModel GuildConfigModel { get; private set; }

        public GvgConfigModel GvgConfigModel { get; private set; }

        /// <summary>
        /// Each set bit i of GvgTimeType, for i below the number of configured timetables, yields
        /// index i; for example mask 6 with three timetables gives [1, 2].
        /// </summary>
        public List<int> GvgTimeTypeList
        {
            get { return ConvertGvgTimeTypeBitToList(GuildDataModel.GvgTimeType, GvgConfigModel.GvgTimetable.Count); }
        }

        /// <summary>
        /// Same decoding for BeforeGvgTimeType; when this list is non-empty the timetable getters
        /// use it instead of GvgTimeTypeList.
        /// </summary>
        public List<int> BeforeGvgTimeTypeList
        {
            get { return ConvertGvgTimeTypeBitToList(GuildDataModel.BeforeGvgTimeType, GvgConfigModel.GvgTimetable.Count); }
        }

        /// <summary>
        /// Decodes SubscriptionActionType with 1-based ids, so bit i yields id i + 1, limited to
        /// the number of configured action types.
        /// </summary>
        public List<int> SubscriptionActionTypeList
        {
            get
            {
                return ConvertTypeBitToList(GuildDataModel.SubscriptionActionType,
                                            GuildConfigModel.SubscriptionActionTypeList.Count);
            }
        }

        public virtual bool IsOwnGuild { get; protected set; } 

        public virtual bool IsApplying { get; protected set; }

        public virtual bool HasJoinedToday { get; protected set; }

        public bool Exists
        {
            get { return GuildDataModel.Exists; }
        }

        /// <summary>
        /// Only an existing guild flagged as own counts as affiliated, and this flag steers both
        /// countdown properties to their affiliated or non-affiliated branch.
        /// </summary>
        public bool IsAffiliation
        {
            get { return IsOwnGuild && Exists; }
        }

        // NOTE : 所属なし状態、ギルドメンバー 0 人の状態があるため、
        public bool ExistsGuildMember
        {
            get { return guildUserModelList.Count > 0; }
        }

        public bool IsSetTitle
        {
            // A title master id of zero or below means no title is set.
            get { return 0 < GuildTitleMstModel.GuildTitleMstId; }
        }

        // NOTE : 表示用、保持しているリストがデータとして必要な場面もある
        public List<GuildUserModel> GuildUserModelList
        {
            // Builds a new list on every access, sorted by TotalPower from high to low; LINQ
            // ordering is stable, so members with equal power keep their stored order, and
            // changing the returned list leaves the stored one untouched.
            get
            {
                return guildUserModelList.OrderByDescending(model => model.GuildUserDataModel.TotalPower).ToList();
            }
        }

        /****************************************************
            add new functions for pagedDataController
        ****************************************************/
        #region PagedDataController
        public virtual void SetGuildUserModelList(List<GuildUserModel> guildUserModelList)
        {
            // Keeps the caller's list reference itself, without copying or filtering;
            // GuildOwnGuildModel overrides this to also refresh its own role data.
            this.guildUserModelList = guildUserModelList;
        }

        /// <summary>
        /// Everything derived from the guild data, such as Exists, the time-type lists and the
        /// chosen timetables, reads GuildDataModel on each access, so it all follows the
        /// replacement.
        /// </summary>
        public void SetGuildDataModel(GuildDataModel guildDataModel)
        {
            GuildDataModel = guildDataModel;
        }

        public void SetApplying(bool isApplying)
        {
            IsApplying = isApplying;
        }
        #endregion

        /// <summary>
        /// guildRoleMstIDのギルドロールマスターの取得
        /// </summary>
        /// <param name="roleMstId">Guild role mst identifier.</param>
        public GuildRoleMstModel GetGuildRoleMstModelByGuildRoleMstId(int roleMstId)
        {
            // Returns null when no role master has the given id.
            return GuildRoleMstList
                .Where(mst => mst.GuildRoleMstId == roleMstId)
                .FirstOrDefault();
        }

        /// <summary>
        /// The base model never grants management authority; GuildOwnGuildModel overrides this by
        /// role.
        /// </summary>
        public virtual bool HaveAuthority
        {
            get { return false; }
        }

        /// <summary>
        /// 自身のギルドユーザーモデルの取得
        /// </summary>
        public GuildUserModel GetOwnGuildUserModel()
        {
            // Searches the power-sorted copy for the member flagged as the user's own data; null
            // when there is none, as before any member list is set.
            return GuildUserModelList
                .Where(model => model.GuildUserDataModel.IsOwnData)
                .FirstOrDefault();
        }

        /// <summary>
        /// ギルドロールの合計数の取得
        /// </summary>
        public int GetGuildRoleSumCount()
        {
            // Total capacity over all role masters, so capacities 1, 2 and 3 sum to 6.
            return GuildRoleMstList.Sum(mst => mst.GuildRoleNum);
        }

        /// <summary>
        /// ロールの抱え人数の合計数
        /// </summary>
        public int GetRoleRetentionUserSumCount()
        {
            // Counts members holding any role, treating a role id of zero or less as no role.
            return GuildUserModelList
                .Where(model => 0 < model.GuildUserDataModel.GuildRoleMstId)
                .Count();
        }

        /// <summary>
        /// roleMstIdを保持しているユーザーの数の取得
        /// </summary>
        public int GetRetentionUserCountByRoleMstId(int roleMstId)
        {
            return GuildUserModelList
                .Where(model => model.GuildUserDataModel.GuildRoleMstId == roleMstId)
                .Count();
        }

        /// <summary>
        /// 	RoleのユーザーIDに対するロール数の取得
        /// </summary>
        public int GetRoleNumByRoleMstId(int roleMstId)
        {
            // Capacity (GuildRoleNum) of the first role master with this id.
            return GuildRoleMstList
                .Where(model => model.GuildRoleMstId == roleMstId)
                .FirstOrDefault()
                .GuildRoleNum;
        }

        /// <summary>
        /// 要請可能な状態かどうか
        /// </summary>
        /// <param name="roleMstId">ギルドロールマスター ID.</param>
        public bool CanAppointRoleCaseReachdNum(int roleMstId)
        {
            // The master role is never capped here; any other role can be given only while its
            // holders are below its capacity, so capacity 2 with 1 holder gives true and with 2
            // holders gives false.
            if (roleMstId == (int)GuildRoleType.Master) // リーダー
            {
                return true;
            }

            return GetRetentionUserCountByRoleMstId(roleMstId) < GetRoleNumByRoleMstId(roleMstId);
        }

        /// <summary>
        /// ギルドユーザーのランキングの取得 
        /// </summary>
        public int GetGuildUserRanking(GuildUserModel guildUserModel)
        {
            int ranking = 0; // 戦力が下がった時の表示のため、0 を初期値として扱う
            // Starting at -1 makes the first member open rank 1 unless its own power is -1.
            int totalPower = -1; 
            // Walks the power-sorted list and starts a new rank only when power changes, so equal
            // powers share a rank and the next distinct power skips ahead: powers 900, 800, 800,
            // 700 rank 1, 2, 2, 4. The loop stops at the member whose UserId matches.
            for (int i = 0; i < GuildUserModelList.Count; i++)
            {
                GuildUserModel model = GuildUserModelList[i];
                if (totalPower != model.GuildUserDataModel.TotalPower)
                {
                    ranking = i + 1;
                    totalPower = model.GuildUserDataModel.TotalPower;
                }
                if (model.GuildUserDataModel.UserId == guildUserModel.GuildUserDataModel.UserId)
                {
                    break;
                }
            }

            return ranking;
        }

        /// <summary>
        /// Builds the master's character from the master user id and character master id stored on
        /// the guild data.
        /// </summary>
        public CharacterModel GetMasterCharacterModel()
        {
            return CharacterModelFactory.Instance.CreateByData(
                GuildDataModel.GuildMasterUserId,
                GuildDataModel.MasterCharacterMstId,
                0);
        }

        /// <summary>
        /// ギルド GVG 開催まで残り時間(秒)の取得
        /// </summary>
        public int RemainTimeUntilNextBattle
        {
            get
            {
                if (IsAffiliation)
                {
                    return GetRemainTimeUntilNextBattleWhenIsAffiliation();
                }
                return GetRemainTimeUntilNextBattleWhenIsNotAffiliation();
            }
        }

        /// <summary>
        /// ギルド GVG 開催中止までの残り時間(秒)の取得
        /// </summary>
        public int RemainTimeToFinishGvg
        {
            get
            {
                if (IsAffiliation)
                {
                    return GetRemainTimeToFinishGvgWhenIsAffiliation();
                }
                return GetRemainTimeToFinishGvgWhenIsNotAffiliation();
            }
        }

        /// <summary>
        /// Seconds until the next battle for an affiliated guild. When an ultimate-battle config is
        /// stored and the stored event ranking says the guild entered the ultimate battle, two
        /// cases come first: inside the ultimate span it counts to the ultimate start, and on the
        /// day the ultimate battle ended, after its end, while the first timetable starts today, it
        /// counts to that start one day later. Otherwise it tries today's first, then second
        /// timetable start, then the first start plus one day.
        /// </summary>
        private int GetRemainTimeUntilNextBattleWhenIsAffiliation()
        {
            DateTime now = ServerTime.Now;
            var config = Kvs.Instance.GetDataSync<GvgUltimateConfig>();
            if (config != null)
            {
                DateTime ultimateBattleStartTime = config.ultimateBattleStartTime;
                DateTime ultimateBattleEndTime = config.ultimateBattleEndTime;
                if (IsGvgEventUltimateSpan(now, ultimateBattleStartTime))
                {
                    // Reads the first stored event ranking record; with none, or when it shows no
                    // ultimate entry, control falls through to the normal timetables below.
                    var record = Rdb.Instance.GetDataSync<GvgEventRankingDataRecord>(null).FirstOrDefault();
                    GvgEventRankingDataModel gvgEventData = null;
                    if (record != null)
                    {
                        gvgEventData = GvgEventRankingDataModelFactory.Instance.Create(record);
                    }
                    if (gvgEventData != null && gvgEventData.IsEntryUltimateBattle)
                    {
                        // A full date difference rather than a time-of-day comparison, because
                        // within the span the ultimate start can lie on the next day.
                        TimeSpan span = ultimateBattleStartTime - now;
                        return (int)span.TotalSeconds;
                    }
                }
                else if (DateUtil.IsToday(ultimateBattleEndTime) && DateUtil.IsPastDate(ultimateBattleEndTime) && DateUtil.IsToday(GetGvgFirstTimetable().battleStartTime))
                {
                    var record = Rdb.Instance.GetDataSync<GvgEventRankingDataRecord>(null).FirstOrDefault();
                    GvgEventRankingDataModel gvgEventData = null;
                    if (record != null)
                    {
                        gvgEventData = GvgEventRankingDataModelFactory.Instance.Create(record);
                    }
                    if (gvgEventData != null && gvgEventData.IsEntryUltimateBattle)
                    {
                        // Counts to the first timetable's start shifted by one day.
                        return (int)(GetGvgFirstTimetable().battleStartTime.AddDays(1) - now).TotalSeconds;
                    }
                }
            }


            // GetDifferenceTimeSpan moves the timetable's time of day onto today's date, so a
            // positive span means that start is still ahead today; a 20:00 start at 18:30 gives
            // 5400.
            TimeSpan spanToStart = GetDifferenceTimeSpan(GetGvgFirstTimetable().battleStartTime, now);
            if (0 < spanToStart.TotalSeconds)
            {
                return (int)spanToStart.TotalSeconds;
            }
            spanToStart = GetDifferenceTimeSpan(GetGvgSecondTimetable().battleStartTime, now);
            if (0 < spanToStart.TotalSeconds)
            {
                return (int)spanToStart.TotalSeconds;
            }
            // Both of today's starts have passed, so the countdown runs to the first timetable's
            // start one day later.
            return (int)(GetGvgFirstTimetable().battleStartTime.AddDays(1) - now).TotalSeconds;
        }

        /// <summary>
        /// True from the moment the first timetable's time has passed on the day before the
        /// ultimate start until the ultimate start time on its own day, so the countdown switches
        /// to the ultimate battle across midnight.
        /// </summary>
        private bool IsGvgEventUltimateSpan(DateTime now, DateTime ultimateBattleStartDate)
        {
            // 日またぎの要素: ギルド管理側は必ず次の日時で判定しているので、
            // ここが一番守る点
            if (DateUtil.IsToday(ultimateBattleStartDate.AddDays(-1)))
            {
                var firstTimetable = GetGvgFirstTimetable();
                var span = GetDifferenceTimeSpan(firstTimetable.battleStartTime, now);
                if (0 > span.TotalSeconds)
                {
                    return true;
                }
            }

            if (DateUtil.IsToday(ultimateBattleStartDate))
            {
                var span = GetDifferenceTimeSpan(ultimateBattleStartDate, now);
                if (0 < span.TotalSeconds)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans every configured timetable in order and returns the first whose start time of day
        /// is still ahead today. Along the way it remembers the start of a timetable with
        /// battleTerm 1, the last one if several; once all starts have passed it counts to that
        /// start plus one day, and when none has term 1 nextDayTime stays now, giving exactly
        /// 86400.
        /// </summary>
        private int GetRemainTimeUntilNextBattleWhenIsNotAffiliation()
        {
            DateTime now = ServerTime.Now;
            DateTime nextDayTime = now;
            foreach (GvgTimetable timtable in GvgConfigModel.GvgTimetable)
            {
                if (1 == timtable.battleTerm)
                {
                    nextDayTime = timtable.battleStartTime;
                }

                TimeSpan span = GetDifferenceTimeSpan(timtable.battleStartTime, now);
                if (0 < span.TotalSeconds)
                {
                    return (int)span.TotalSeconds;
                }
            }
            return (int)(nextDayTime.AddDays(1) - now).TotalSeconds;
        }

        /// <summary>
        /// When the GvgOutBattleApi flags mark a final at the grand colosseum and an ultimate
        /// config is stored, the countdown runs to the ultimate end as a full date difference;
        /// otherwise it uses today's first, then second, timetable end.
        /// </summary>
        private int GetRemainTimeToFinishGvgWhenIsAffiliation()
        {
            DateTime now = ServerTime.Now;
            if (GvgOutBattleApi.isFinal && GvgOutBattleApi.isGrandColosseum)
            {
                var config = Kvs.Instance.GetDataSync<GvgUltimateConfig>();
                if (config != null)
                {
                    DateTime ultimateBattleEndTime = config.ultimateBattleEndTime;
                    return (int)(ultimateBattleEndTime - now).TotalSeconds;
                }
            }
            TimeSpan span = GetDifferenceTimeSpan(GetGvgFirstTimetable().battleEndTime, now);
            if (0 < span.TotalSeconds)
            {
                return (int)span.TotalSeconds;
            }
            span = GetDifferenceTimeSpan(GetGvgSecondTimetable().battleEndTime, now);
            if (0 < span.TotalSeconds)
            {
                return (int)span.TotalSeconds;
            }
            return 0; // 本日の予定が終了したら 0 で固定
        }

        /// <summary>
        /// Returns the time left to the first configured timetable, in config order, whose end time
        /// of day is still ahead today.
        /// </summary>
        private int GetRemainTimeToFinishGvgWhenIsNotAffiliation()
        {
            DateTime now = ServerTime.Now;
            foreach (GvgTimetable timtable in GvgConfigModel.GvgTimetable)
            {
                TimeSpan span = GetDifferenceTimeSpan(timtable.battleEndTime, now);
                if (0 < span.TotalSeconds)
                {
                    return (int)span.TotalSeconds;
                }
            }
            return 0; // 本日の予定が終了したら 0 で固定
        }

        /// <summary>
        /// Unlike the countdowns, this compares full date and time values, and both bounds are
        /// exclusive, so exactly at a start or an end it reports false.
        /// </summary>
        public bool isInBattleForIsNotAffiliation
        {
            get
            {
                DateTime now = ServerTime.Now;
                foreach (GvgTimetable timtable in GvgConfigModel.GvgTimetable)
                {
                    if (timtable.battleStartTime < now
                        && now < timtable.battleEndTime)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Puts target's hour, minute and second on now's date and subtracts now, dropping target's
        /// own date and sub-second part; the callers' int casts truncate toward zero, so 5400.7
        /// seconds becomes 5400.
        /// </summary>
        private TimeSpan GetDifferenceTimeSpan(DateTime target, DateTime now)
        {
            var newDateTimeFromTarget = new DateTime(now.Year, now.Month, now.Day, target.Hour, target.Minute, target.Second);
            return newDateTimeFromTarget - now;
        }

        /// <summary>
        /// ギルド: GVG 一日目時程の取得
        /// </summary>
        public GvgTimetable GetGvgFirstTimetable()
        {
            // Prefers the previous time types when any are set; their first index, or 0 when
            // neither mask has a bit set, picks the timetable.
            List<int> beforeGvgTypeList = BeforeGvgTimeTypeList.Count > 0 ? BeforeGvgTimeTypeList : GvgTimeTypeList;
            int typeId = beforeGvgTypeList.Count > 0 ? beforeGvgTypeList[0] : 0;
            return GvgConfigModel.GetGvgTimetable(typeId);
        }

        /// <summary>
        /// ギルド: GVG 二日目時程の取得
        /// </summary>
        public GvgTimetable GetGvgSecondTimetable()
        {
            List<int> beforeGvgTypeList = BeforeGvgTimeTypeList.Count > 0 ? BeforeGvgTimeTypeList : GvgTimeTypeList;
            // Uses the second index, or 0 when fewer than two types are set, so a guild with a
            // single time type gets timetable 0 here.
            int typeId = beforeGvgTypeList.Count > 1 ? beforeGvgTypeList[1] : 0;
            return GvgConfigModel.GetGvgTimetable(typeId);
        }

        /// <summary>
        /// ギルドメンバー: GVG 後列時間帯かどうか
        /// </summary>
        public bool IsRearguardFirstGvgTimeByUserId(int userId)
        {
            var beforeGvgTimetable = GetGvgFirstTimetable();
            // Looks the member up in the stored list rather than the sorted copy and asks it about
            // the first timetable through ISRearguardGvgTimeByGvgTimetable.
            GuildUserModel model = guildUserModelList.Where(guildUserModel => guildUserModel.GuildUserDataModel.UserId == userId).FirstOrDefault();
            return model.ISRearguardGvgTimeByGvgTimetable(beforeGvgTimetable);
        }

        /// <summary>
        /// ギルドメンバー: GVG 後列時間帯かどうか
        /// </summary>
        public bool IsRearguardSecondGvgTimeByUserId(int userId)
        {
            var beforeGvgTimetable = GetGvgSecondTimetable();
            GuildUserModel model = guildUserModelList.Where(guildUserModel => guildUserModel.GuildUserDataModel.UserId == userId).FirstOrDefault();
            return model.ISRearguardGvgTimeByGvgTimetable(beforeGvgTimetable);
        }

        /// <summary>
        /// Bit i of type maps to id i + 1 for each i below listCount, and higher bits are ignored;
        /// type 5 (binary 101) with listCount 3 gives [1, 3].
        /// </summary>
        public static List<int> ConvertTypeBitToList(int type, int listCount)
        {
            List<int> typeList = new List<int>();
            for (int i = 0; i < listCount; i++)
            {
                int shiftBitType = 1 << i;
                if ((type & shiftBitType) != 0) // IDを1~ビットシフトで管理
                {
                    typeList.Add(i + 1);
                }
            }
            return typeList;
        }

        /// <summary>
        /// ギルド GVG 時間帯の Type 種のリスト
        /// </summary>
        public static List<int> ConvertGvgTimeTypeBitToList(int type, int listCount)
        {
            List<int> typeList = new List<int>();
            for (int i = 0; i < listCount; i++)
            {
                // Zero-based counterpart of ConvertTypeBitToList, giving timetable indexes: type 5
                // with listCount 3 gives [0, 2].
                int shiftBitType = 1 << i;
                if ((type & shiftBitType) != 0) // 0 ~ ビットシフトで管理
                {
                    typeList.Add(i);
                }
            }
            return typeList;
        }

        /// <summary>
        /// Decodes type with ConvertTypeBitToList over configList.Count bits and collects the
        /// configList entries at the decoded ids, in bit order.
        /// </summary>
        public static List<string> GetTypeTextList(int type, List<string> configList)
        {
            List<string> typeList = new List<string>();
            List<int> ids = ConvertTypeBitToList(type, configList.Count);
            foreach (int id in ids)
            {
                typeList.Add(configList[id]);
            }
            return typeList;
        }
    }
}
