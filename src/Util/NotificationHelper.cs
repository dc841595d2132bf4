/*
 * Holds the player's push notification settings and computes when local notifications should fire.
 * initPushNotificationConfigRes loads the settings from PlayerPrefs, the
 * GetPushNotificationConfigRes property can replace them, and saveNotificationConfigRes writes
 * them back. Each time getter first checks the master switch and its own switch, then reads the
 * player or guild model. DateTime.MinValue means nothing should be scheduled, and every getter
 * returns it until settings are loaded or set.
 */
using System;
using Aries.Common;
using Alice.Net.Http.Config;
using Alice.Model.User;
using Alice.Model.Guild;
using Aries.Http.Util;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Util
{
    public static class NotificationHelper
    {
        /// <summary>
        /// Seconds per recovery step: 3 * 60 = 180, with each step restoring staminaRecoverAmount
        /// points.
        /// </summary>
        private const int staminaRecoverSecondInterval = 3 * 60;
        private const int staminaRecoverAmount = 1;
        private const int cleanRecoverWaitingHoursInterval = 8;
        private const int gvgBattleBeforeStartMinutes = 3;

        /// <summary>
        /// Shared by all methods; null until initPushNotificationConfigRes runs or the setter
        /// assigns it.
        /// </summary>
        private static GetPushNotificationConfigRes getPushNotificationConfigRes;

        public static void initPushNotificationConfigRes ()
        {
            // Keys missing from PlayerPrefs use these defaults: master, direct chat, event, group
            // chat and stamina on; cleaning, guerrilla, guild chat and GVG off.
            getPushNotificationConfigRes = new GetPushNotificationConfigRes ();
            getPushNotificationConfigRes.isNotification           = PlayerPrefs.GetInt ( "isNotification",           1 ) == 1;
            getPushNotificationConfigRes.isCleaningNotification   = PlayerPrefs.GetInt ( "isCleaningNotification",   0 ) == 1;
            getPushNotificationConfigRes.isDirectChatNotification = PlayerPrefs.GetInt ( "isDirectChatNotification", 1 ) == 1;
            getPushNotificationConfigRes.isEventNotification      = PlayerPrefs.GetInt ( "isEventNotification",      1 ) == 1;
            getPushNotificationConfigRes.isGroupChatNotification  = PlayerPrefs.GetInt ( "isGroupChatNotification",  1 ) == 1;
            getPushNotificationConfigRes.isGuerrillaNotification  = PlayerPrefs.GetInt ( "isGuerrillaNotification",  0 ) == 1;
            getPushNotificationConfigRes.isGuildChatNotification  = PlayerPrefs.GetInt ( "isGuildChatNotification",  0 ) == 1;
            getPushNotificationConfigRes.isStaminaNotification    = PlayerPrefs.GetInt ( "isStaminaNotification",    1 ) == 1;
            getPushNotificationConfigRes.isGvgNotification        = PlayerPrefs.GetInt ( "isGvgNotification",        0 ) == 1;
        }

        public static void saveNotificationConfigRes ()
        {
            // Nothing is written until settings exist.
            if ( getPushNotificationConfigRes == null )
            {
                return;
            }
            // Each flag is stored as 1 or 0 under the same key it is loaded from.
            PlayerPrefs.SetInt ( "isNotification",           getPushNotificationConfigRes.isNotification              ? 1 : 0 );
            PlayerPrefs.SetInt ( "isCleaningNotification",   getPushNotificationConfigRes.isCleaningNotification      ? 1 : 0 );
            PlayerPrefs.SetInt ( "isDirectChatNotification", getPushNotificationConfigRes.isDirectChatNotification    ? 1 : 0 );
            PlayerPrefs.SetInt ( "isEventNotification",      getPushNotificationConfigRes.isEventNotification         ? 1 : 0 );
            PlayerPrefs.SetInt ( "isGroupChatNotification",  getPushNotificationConfigRes.isGroupChatNotification     ? 1 : 0 );
            PlayerPrefs.SetInt ( "isGuerrillaNotification",  getPushNotificationConfigRes.isGuerrillaNotification     ? 1 : 0 );
            PlayerPrefs.SetInt ( "isGuildChatNotification",  getPushNotificationConfigRes.isGuildChatNotification     ? 1 : 0 );
            PlayerPrefs.SetInt ( "isStaminaNotification",    getPushNotificationConfigRes.isStaminaNotification       ? 1 : 0 );
            PlayerPrefs.SetInt ( "isGvgNotification",        getPushNotificationConfigRes.isGvgNotification           ? 1 : 0 );
        }

        public static GetPushNotificationConfigRes GetPushNotificationConfigRes
        {
            get
            {
                return getPushNotificationConfigRes;
            }
            // Assigning null makes every time getter return MinValue until settings are set again.
            set
            {
                getPushNotificationConfigRes = value;
            }
        }

        /// <summary>
        /// Returns when stamina will be full, or MinValue when notifications are off, the player
        /// model is missing or stamina is already full.
        /// </summary>
        public static DateTime GetStaminaFullRecoverTime ()
        {
            // まだConfigが取得されていない場合、処理を行わない
            if ( object.ReferenceEquals ( getPushNotificationConfigRes, null ) )
            {
                return DateTime.MinValue;
            }
            // 通知OFF、スタミナ通知OFFの場合、処理を行わない
            if ( !getPushNotificationConfigRes.isNotification || !getPushNotificationConfigRes.isStaminaNotification )
            {
                return DateTime.MinValue;
            }
            var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn ();
            if ( object.ReferenceEquals ( userModel, null ) )
            {
                return DateTime.MinValue;
            }
            // Missing stamina, kept between 0 and MaxStamina; with MaxStamina 100 and stamina 120,
            // 100 - 120 = -20 becomes 0 and nothing is scheduled.
            int restStamina = Mathf.Clamp ( userModel.MaxStamina - userModel.userDataRecord.stamina, 0, userModel.MaxStamina );
            // すでにスタミナ最大の場合、処理を行わない
            if ( restStamina <= 0 )
            {
                return DateTime.MinValue;
            }
            // The product is computed in int before the conversion to double; 10 missing points
            // give 10 * 180 / 1 = 1800 seconds, so stamina is full 30 minutes after
            // StaminaUpdatedTime.
            double recoveringValue = restStamina * staminaRecoverSecondInterval / staminaRecoverAmount;
            return userModel.StaminaUpdatedTime.AddSeconds ( recoveringValue );
        }

        public static DateTime GetCleanFullRecoverTime ()
        {
            // まだConfigが取得されていない場合、処理を行わない
            if ( object.ReferenceEquals ( getPushNotificationConfigRes, null ) )
            {
                return DateTime.MinValue;
            }
            // 通知OFF、お掃除ロボット通知OFFの場合、処理を行わない
            if ( !getPushNotificationConfigRes.isNotification || !getPushNotificationConfigRes.isCleaningNotification )
            {
                return DateTime.MinValue;
            }
            // Counted from the current server time, not from any model value: eight hours later.
            return ServerTime.Now.AddHours ( cleanRecoverWaitingHoursInterval );
        }

        public static DateTime GetGvgFirstBattleStartTime ()
        {
            // A null here covers disabled settings, no guild model, no membership and having
            // joined today.
            var guildModel = CheckGuildNotification ();
            if ( object.ReferenceEquals ( guildModel, null ) )
            {
                return DateTime.MinValue;
            }
            var first = guildModel.GetGvgFirstTimetable ();
            // When DateUtil.IsPastDate reports the start as past, MinValue is returned; otherwise
            // the notice fires three minutes early, so a 20:00 start gives 19:57.
            if ( DateUtil.IsPastDate ( first.battleStartTime ) )
            {
                return DateTime.MinValue;
            }
            return first.battleStartTime.AddMinutes ( -gvgBattleBeforeStartMinutes );
        }

        public static DateTime GetGvgSecondBattleStartTime ()
        {
            var guildModel = CheckGuildNotification ();
            if ( object.ReferenceEquals ( guildModel, null ) )
            {
                return DateTime.MinValue;
            }
            // Same rules as for the first battle, applied to the second timetable.
            var second = guildModel.GetGvgSecondTimetable ();
            if ( DateUtil.IsPastDate ( second.battleStartTime ) )
            {
                return DateTime.MinValue;
            }
            return second.battleStartTime.AddMinutes ( -gvgBattleBeforeStartMinutes );
        }

        private static GuildModel CheckGuildNotification ()
        {
            // まだConfigが取得されていない場合、処理を行わない
            if ( object.ReferenceEquals ( getPushNotificationConfigRes, null ) )
            {
                return null;
            }
            // 通知OFF、GVG通知OFFの場合、処理を行わない
            if ( !getPushNotificationConfigRes.isNotification || !getPushNotificationConfigRes.isGvgNotification )
            {
                return null;
            }
            var guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn ();
            // オブジェクトがない場合、処理を行わない
            if ( object.ReferenceEquals ( guildModel, null ) )
            {
                return null;
            }
            // ギルドに所属していない場合、処理を行わない
            if ( !guildModel.IsAffiliation )
            {
                return null;
            }
            // 本日既に参加済みの場合、処理を行わない
            if ( guildModel.HasJoinedToday )
            {
                return null;
            }
            return guildModel;
        }

    }
}
