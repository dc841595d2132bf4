/*
 * Keeps local master tables in step with the server. For an integer table id, it picks an endpoint
 * path and a matching pair of response and record types. It then posts the locally stored version
 * summary for that id and queues the returned rows for registration in the local database, wiping
 * the table first when the reply sets isForceUpdate. A parallel coroutine path seeds any table
 * that has no stored version summary from a MessagePack file found under a local base path at the
 * same endpoint path. Static counters track the requests started by GetMstListInternal;
 * onFinishGetEachMst fires after each table is written, and onFinishGetAllMst fires once successes
 * plus failures equal the requests started. Three switches (GetMstList, GetMstWWWLocal and
 * getMstPath) map the same ids to the same paths and must stay aligned when a table is added.
 */
using Alice.Data;
using Alice.Data.Mst;
using Alice.Data.MstVersionSummary;
using Alice.Net.Http.Common;
using Aries.Http;
using Aries.SQLite;
using MsgPack;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using RenvaNix.Data.Mst;

namespace Alice.Net.Http.Mst
{
    /// <summary>
    /// Every field and method here is static and the nested types hold no behaviour, so all callers
    /// share one set of counters and callbacks and no instance is ever needed to fetch a table.
    /// </summary>
    public class MstApi
    {

        #region マスタテーブルの種類
        /// <summary>
        /// These integer values are what callers pass as mstTableId and what GetClientVersion
        /// matches against the stored version summary records; the public methods take int and cast
        /// it back to this enum. The values are not contiguous, and casting an int that names no
        /// member is legal in C#, so such ids simply fall through to each switch's default branch.
        /// </summary>
        public enum MstTable
        {
            ItemMst = 1, // アイテム装備
            JobMst = 4, // ジョブマスタ
            ArtMst = 5, // 奥義マスタ
            MedalTradeGroupMst = 6, // メダルトレードグループマスタ
            MedalTradeSeriesMst = 7, // メダルトレードシリーズマスタ
            MedalTradeMst = 8, // メダルトレードマスタ
            CardMst = 9, // 装備アイテム
            CostumeMst = 11, // 衣装アイテム
            SkillMst = 14, // スキルマスタ
            HelpMst = 15, // ヘルプマスタ
            LoginBonusMst = 16, // ログインボーナスマスタ
            LoginBonusRewardMst = 17, // ログインボーナスリワードマスタ
            ItemShopMst = 18, // アイテムショップマスタ
            ItemShopDetailMst = 19, // アイテムショップ詳細マスタ
            GachaMst = 20, // ガチャマスタ
            GachaPickupMst = 21, // ガチャピックアップマスタ
            GachaSeriesMst = 22, // ガチャシリーズマスタ
            /// <summary>
            /// Declared between members with larger and smaller values; switches match by value, so
            /// the position in the list has no effect.
            /// </summary>
            CharacterMst = 27, // ガチャでは登場しない。仲間候補一覧のマスタ（クエストのURLで召喚する仲間用のマスタ）
            MissionMst = 23, // ミッションマスタ
            CardStoryMst = 25, // 装備ストーリーマスタ
            CharacterStoryMst = 26, // キャラクターストーリーマスタ
            MedalTradePickupMst = 28, // メダルトレードピックアップマスタ
            UltimateArtMethodMst = 29, // 神魔召喚\u3000召喚方法マスタ
            SetEffectSeriesMst = 30, // 防具セット大分類マスタ
            ProtectorSkillMst = 31, // 防具スキルマスタ
            GuildRoleMst = 32, // ギルドロールマスタ
            ResourceFileMst = 34, // リソースファイルマスタ
            ChatStampMst = 35, // チャットスタンプマスタ
            UserLevelupMst = 36, // ユーザーランク差分報酬マスタ
            MissionTitleMst = 37, // クエストミッションタイトルマスタ
            BannerMst = 38, // バナーマスタ
            AliceQuestScenarioMst = 39, // クエストシナリオマスタ
            AliceQuestStoryMst = 40, // クエストストーリーマスタ
            QuestBossStoryMst = 41, // クエストボス会話マスタ
            CharacterAbilityMst = 42, // 冒険者アビリティ（召喚枠数）マスタ
            GachaSpecialRewardMst = 43, // ガチャ報酬マスタ
            CharacterLevelUpExpMst = 44, // 冒険者キャラクタレベルアップ経験値量マスタ
            AliceQuestMapMst = 45, // クエストマップマスタ
            AliceQuestAreaMst = 46, // クエストエリアマスタ
            QuestStageMst = 47, // クエストステージマスタ
            AliceQuestAreaGroupMst = 48, // クエストエリアグループマスタ
            GachaSerifMst = 49, // 召喚台詞マスタ
            QuestMissionMst = 50, // クエストミッションマスタ
            QuestMissionRewardMst = 51, // クエストミッションリワードマスタ
            QuestStageRewardMst = 54, // クエストステージ周回報酬マスタ
            SetEffectSeriesGroupNameMst = 55, // 防具セット大分類名称マスタ
            GvgRewardMst = 56, // GvgRewardMst
            EffectResourceNameMst = 57, // クエストスキルエフェクトマスタ
            GachaBonusMst = 58, // GachaBonusMst
            CleaningStoryMst = 59, // オソウジ会話マスタ
            TipsMst = 60, // ティップスマスタ
            CardEvolutionMst = 61, // 装備進化マスタ
            QuestEnemyMst = 62, // クエストエネミーマスタ
            QuestScheduleMst = 63, // クエストイベントスケジュールマスタ
            QuestCampaignMst = 64, // クエストキャンペーンマスタ
            TutorialStoryMst = 65, // チュートリアルストーリーマスタ
            BattleEffectMst = 66, // バトルエフェクトマスタ
            NavigatorTalkMst = 67, // ナビゲータートークマスタ
            NavigatorTalkStoryMst = 68, // ナビゲータートークストーリーマスタ
            MovieResourceMst = 69, // 動画リソースマスタ
            UserTitleMst = 70, // 個人称号マスタ
            GuildTitleMst = 71, // ギルド称号マスタ
            AssetBundleReplaceMst = 72, // AssetBundle置換マスタ
            RetrospectMst = 73, // 回顧マスタ (id taken as the next free one: no list here names it)
            /// <summary>
            /// Lies far outside the range of the other ids. Its path has no constant and is written
            /// as a literal in GetMstList, GetMstWWWLocal and getMstPath, so all three copies must
            /// change together.
            /// </summary>
            GameButtonDataList = 10001,//功能页按钮控制
        }
        #endregion

        #region URL
        // プロトコル/RESTリスト.xlsx 参照
        private const string MstListUrl = "/api/mst/";
        /// <summary>
        /// Each path is used twice. GetMstListInternal posts to it, and loadLocalMst appends it to
        /// the local base path to find the bundled file, so renaming an endpoint also moves where
        /// the bundled copy of that table must be stored.
        /// </summary>
        private const string ItemUrl = "/api/mst/get_item_mst_list";
        private const string RoomItemUrl = "/api/mst/get_room_item_mst_list";
        private const string JobUrl = "/api/mst/get_job_mst_list";
        private const string ArtUrl = "/api/mst/get_art_mst_list";
        private const string MedalTradeGroupUrl = "/api/mst/get_medal_trade_group_mst_list";
        private const string MedalTradeSeriesUrl = "/api/mst/get_medal_trade_series_mst_list";
        private const string MedalTradePickupUrl = "/api/mst/get_medal_trade_pickup_mst_list";
        private const string MedalTradeUrl = "/api/mst/get_medal_trade_mst_list";
        private const string CardUrl = "/api/mst/get_card_mst_list";
        private const string CostumeUrl = "/api/mst/get_costume_mst_list";
        private const string SkillUrl = "/api/mst/get_skill_mst_list";
        private const string HelpUrl = "/api/mst/get_help_mst_list";
        private const string LoginBonusUrl = "/api/mst/get_login_bonus_mst_list";
        private const string LoginBonusRewardUrl = "/api/mst/get_login_bonus_reward_mst_list";
        private const string MissionUrl = "/api/mst/get_mission_mst_list";

        private const string GachaUrl = "/api/mst/get_gacha_mst_list";
        private const string GachaPickupUrl = "/api/mst/get_gacha_pickup_mst_list";
        private const string GachaSeriesUrl = "/api/mst/get_gacha_series_mst_list";
        private const string CharacterUrl = "/api/mst/get_character_mst_list";
        private const string CharacterAbilityUrl = "/api/mst/get_character_ability_mst_list";
        private const string CharacterLevelUpExpUrl = "/api/mst/get_character_level_up_exp_mst_list";

        private const string ItemShopUrl = "/api/mst/get_item_shop_mst_list";
        private const string ItemShopDetailUrl = "/api/mst/get_item_shop_detail_mst_list";

        private const string ResourceFileUrl = "/api/mst/get_resource_file_mst_list";
        private const string ProtectorSkillUrl = "/api/mst/get_protector_skill_mst_list";

        private const string GuildRoleUrl = "/api/mst/get_guild_role_mst_list";
        private const string UltimateArtMethodUrl = "/api/mst/get_ultimate_art_method_mst_list";

        private const string SetEffectSeriesUrl = "/api/mst/get_set_effect_series_mst_list";

        private const string ChatStampUrl = "/api/mst/get_chat_stamp_mst_list";

        private const string CardStoryUrl = "/api/mst/get_card_story_mst_list";

        private const string CharacterStoryUrl = "/api/mst/get_character_story_mst_list";

        private const string MissionTitleUrl = "/api/mst/get_mission_title_mst_list";

        private const string UserLevelupUrl = "/api/mst/get_user_levelup_mst_list";

        private const string BannerUrl = "/api/mst/get_banner_mst_list";

        private const string AliceQuestScenarioUrl = "/api/mst/get_alice_quest_scenario_mst_list";

		private const string AliceQuestStoryUrl = "/api/mst/get_alice_quest_story_mst_list";
        private const string GachaSerifUrl = "/api/mst/get_gacha_serif_mst_list";
        private const string QuestBossStoryUrl = "/api/mst/get_quest_boss_story_mst_list";
        private const string GachaSpecialRewardUrl = "/api/mst/get_gacha_special_reward_mst_list";

        /// <summary>
        /// Used for MstTable.AliceQuestMapMst in all three switches, although its name starts with
        /// Quest while the enum member's does not.
        /// </summary>
        private const string QuestAliceQuestMapUrl = "/api/mst/get_alice_quest_map_mst_list";
        private const string QuestAliceQuestAreaUrl = "/api/mst/get_alice_quest_area_mst_list";
        private const string QuestStageUrl = "/api/mst/get_quest_stage_mst_list";
        private const string QuestAliceQuestAreaGroupUrl = "/api/mst/get_alice_quest_area_group_mst_list";
        private const string QuestMissionUrl = "/api/mst/get_quest_mission_mst_list";
        private const string QuestMissionRewardUrl = "/api/mst/get_quest_mission_reward_mst_list";

        private const string QuestStageRewardUrl = "/api/mst/get_quest_stage_reward_mst_list";

        private const string SetEffectSeriesGroupNameUrl = "/api/mst/get_set_effect_series_group_name_mst_list";

        private const string EffectResourceNameUrl = "/api/mst/get_effect_resource_name_mst_list";

        /// <summary>
        /// Used for MstTable.GvgRewardMst in all three switches despite the Get prefix and ListUrl
        /// suffix.
        /// </summary>
        private const string GetGvgRewardMstListUrl = "/api/mst/get_gvg_reward_mst_list";

        private const string GachaBonusMstListUrl = "/api/mst/get_gacha_bonus_mst_list";

        private const string TipsUrl = "/api/mst/get_tips_mst_list";

        private const string CleaningStoryMstUrl = "/api/mst/get_cleaning_story_mst_list";

        private const string CardEvolutionUrl = "/api/mst/get_card_evolution_mst_list";

        private const string QuestEnemyUrl = "/api/mst/get_quest_enemy_mst_list";

        private const string QuestScheduleUrl = "/api/mst/get_quest_schedule_mst_list";

        private const string QuestCampaignUrl = "/api/mst/get_quest_campaign_mst_list";
        private const string TutorialStoryMstUrl = "/api/mst/get_tutorial_story_mst_list";
        private const string BattleEffectMstUrl  = "/api/mst/get_battle_effect_mst_list";
        private const string NavigatorTalkMstUrl = "/api/mst/get_navigator_talk_mst_list";
        private const string NavigatorTalkStoryMstUrl = "/api/mst/get_navigator_talk_story_mst_list";

        private const string MovieResourceMstUrl = "/api/mst/get_movie_resource_mst_list";

        private const string UserTitleMstUrl = "/api/mst/get_user_title_mst_list";

        private const string GuildTitleMstUrl = "/api/mst/get_guild_title_mst_list";

        private const string AssetBundleReplaceMstUrl = "/api/mst/get_asset_bundle_replace_mst_list";

        #endregion

        #region　//net connection count

        /// <summary>
        /// Number of requests started by GetMstListInternal since the last reset. It rises before
        /// each POST and returns to zero only in onPostCallback, once every started request has
        /// reported success or failure.
        /// </summary>
        private static int connectionCount;
        /// <summary>
        /// Counts responses whose rows were registered. It is incremented in the main-thread
        /// callback that SQLiteAsync runs after the write, not when the HTTP response arrives.
        /// </summary>
        private static int apiSuccessCount;
        /// <summary>
        /// Counts HTTP failures reported to onError and exceptions raised by the queued database
        /// write. Its sum with apiSuccessCount is what onPostCallback compares against
        /// connectionCount.
        /// </summary>
        private static int apiErrorCount;

        /// <summary>
        /// Invoked from onPostCallback, after the three counters are reset, when the last
        /// outstanding request of a round reports. It is null-checked there, so leaving it unset is
        /// allowed.
        /// </summary>
        public static Action onFinishGetAllMst;
        /// <summary>
        /// Invoked once per table whose rows were written, and once by the default branch of
        /// GetMstList for an unknown id. Neither error path in GetMstListInternal invokes it, so
        /// after a round it has run fewer times than connectionCount had counted if any request
        /// failed.
        /// </summary>
        public static Action onFinishGetEachMst;

        #endregion

        #region MstReq/Res
        /// <summary>
        /// Request body sent to every master endpoint. Its single field holds the version summary
        /// GetClientVersion found for the table, or null when none is stored.
        /// </summary>
        public class MstReq : AppReqBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
        }
        /// <summary>
        /// Common base that the generic methods constrain ResponseType to, so the force-update flag
        /// can be read from any concrete response without knowing its type.
        /// </summary>
        public class MstResBase : AppResBase
        {
            /// <summary>
            /// When true, the database task in GetMstListInternal deletes all stored rows of the
            /// table's record type before registering the response. It defaults to false, so a
            /// response that does not set it is registered without clearing.
            /// </summary>
            public bool isForceUpdate = false;
        }

        /// <summary>
        /// Every response type that follows pairs the server's version summary with an array of
        /// exactly one record type. The switches call the generic methods with each response type
        /// and its matching record type, and the whole response object, not just mstList, is passed
        /// to RegistrationDataAtLocalDB.
        /// </summary>
        [MsgpackTypemap]
        public class ItemMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ItemMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class RoomItemMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public RoomItemMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class JobMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public JobMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class ArtMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ArtMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MedalTradeGroupMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MedalTradeGroupMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MedalTradeSeriesMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MedalTradeSeriesMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MedalTradePickupMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MedalTradePickupMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MedalTradeMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MedalTradeMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class CardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CardMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class CostumeMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CostumeMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class SkillMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public SkillMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class HelpMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public HelpMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class LoginBonusMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public LoginBonusMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class LoginBonusRewardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public LoginBonusRewardMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class MissionMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MissionMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GachaMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GachaPickupMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaPickupMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GachaSeriesMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaSeriesMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class CharacterMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CharacterMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class CharacterAbilityMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CharacterAbilityMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class CardStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CardStoryMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class CharacterStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CharacterStoryMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GachaSpecialRewardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaSpecialRewardMstRecord[] mstList;
        }
        /// <summary>
        /// Named without the List part the other response types use; both switches refer to it by
        /// this name.
        /// </summary>
        [MsgpackTypemap]
        public class CharacterLevelUpExpMstRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CharacterLevelUpExpMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class ItemShopMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ItemShopMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class ItemShopDetailMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ItemShopDetailMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class ResourceFileMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ResourceFileMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class ProtectorSkillMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ProtectorSkillMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GuildRoleMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GuildRoleMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class UltimateArtMethodMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public UltimateArtMethodMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class SetEffectSeriesMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public SetEffectSeriesMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class ChatStampMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public ChatStampMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MissionTitleMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MissionTitleMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class UserLevelupMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public UserLevelupMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class BannerMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public BannerMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class AliceQuestScenarioMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AliceQuestScenarioMstRecord[] mstList;
        }

		[MsgpackTypemap]
        public class AliceQuestStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AliceQuestStoryMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class GachaSerifMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaSerifMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class QuestBossStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestBossStoryMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class AliceQuestMapMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AliceQuestMapMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class AliceQuestAreaMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AliceQuestAreaMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class QuestStageMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestStageMstRecord[] mstList;
        }
        /// <summary>
        /// GetMstListInternal detects this type with an is test and clears its table on every
        /// fetch, whether or not isForceUpdate is set.
        /// </summary>
        [MsgpackTypemap]
        public class AliceQuestAreaGroupMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AliceQuestAreaGroupMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class QuestMissionMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestMissionMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class QuestMissionRewardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestMissionRewardMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class EffectResourceNameMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public EffectResourceNameMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class QuestStageRewardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestStageRewardMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class SetEffectSeriesGroupNameMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public SetEffectSeriesGroupNameMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GvgRewardMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GvgRewardMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GachaBonusMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GachaBonusMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class CleaningStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CleaningStoryMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class TipsMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public TipsMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class CardEvolutionMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public CardEvolutionMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class QuestEnemyMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestEnemyMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class QuestScheduleMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestScheduleMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class QuestCampaignMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public QuestCampaignMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class TutorialStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public TutorialStoryMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class BattleEffectMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public BattleEffectMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class NavigatorTalkMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public NavigatorTalkMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class NavigatorTalkStoryMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public NavigatorTalkStoryMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class MovieResourceMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public MovieResourceMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class UserTitleMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public UserTitleMstRecord[] mstList;
        }
        [MsgpackTypemap]
        public class GuildTitleMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public GuildTitleMstRecord[] mstList;
        }

        [MsgpackTypemap]
        public class AssetBundleReplaceMstListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AssetBundleReplaceMstRecord[] mstList;
        }

        /// <summary>
        /// Its record type comes from the AG.Protocol namespace, not from the master data
        /// namespaces used above. It still goes through the same generic methods, so that type has
        /// to satisfy their RecordBase constraint.
        /// </summary>
        [MsgpackTypemap]
        public class GameButtonDataListRes : MstResBase
        {
            public MstVersionSummaryRecord mstVersionSummary;
            public AG.Protocol.GameButtonDataRecord[] mstList;
        }

        #endregion

        #region create_req
        /// <summary>
        /// 指定したマスタテーブルから全データを取得してDBへ登録
        /// </summary>
        public static void GetMstList(int mstTableId)
        {
            //自分のmasterのverを取得

            switch ((MstTable)mstTableId)
            {
                // Each case has the same shape. It logs the table, looks up the local version
                // summary for the same id, and passes both to GetMstListInternal with the response
                // and record types for that table; adding a table means adding a case here, in
                // GetMstWWWLocal and in getMstPath.
                case MstTable.ItemMst:
                    {
                        UnityEngine.Debug.Log("アイテムマスタの取得");
                        // GetClientVersion returns its record directly, so the version sent
                        // reflects what the local database held when GetMstList was called, before
                        // any response for this round has been written.
                        GetMstListInternal<ItemMstListRes, ItemMstRecord>(ItemUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.JobMst:
                    {
                        UnityEngine.Debug.Log("ジョブマスタの取得");
                        GetMstListInternal<JobMstListRes, JobMstRecord>(JobUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ArtMst:
                    {
                        UnityEngine.Debug.Log("奥義マスタの取得");
                        GetMstListInternal<ArtMstListRes, ArtMstRecord>(ArtUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MedalTradeGroupMst:
                    {
                        UnityEngine.Debug.Log("メダルトレードグループマスタの取得");
                        GetMstListInternal<MedalTradeGroupMstListRes, MedalTradeGroupMstRecord>(MedalTradeGroupUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MedalTradeSeriesMst:
                    {
                        UnityEngine.Debug.Log("メダルトレードシリーズマスタの取得");
                        GetMstListInternal<MedalTradeSeriesMstListRes, MedalTradeSeriesMstRecord>(MedalTradeSeriesUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MedalTradePickupMst:
                    {
                        UnityEngine.Debug.Log("メダルトレードピックアップマスタの取得");
                        GetMstListInternal<MedalTradePickupMstListRes, MedalTradePickupMstRecord>(MedalTradePickupUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MedalTradeMst:
                    {
                        UnityEngine.Debug.Log("メダルトレードマスタの取得");
                        GetMstListInternal<MedalTradeMstListRes, MedalTradeMstRecord>(MedalTradeUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CardMst:
                    {
                        UnityEngine.Debug.Log("装備マスタの取得");
                        GetMstListInternal<CardMstListRes, CardMstRecord>(CardUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CostumeMst:
                    {
                        UnityEngine.Debug.Log("衣装マスタの取得");
                        GetMstListInternal<CostumeMstListRes, CostumeMstRecord>(CostumeUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.SkillMst:
                    {
                        UnityEngine.Debug.Log("スキルマスタの取得");
                        GetMstListInternal<SkillMstListRes, SkillMstRecord>(SkillUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.HelpMst:
                    {
                        UnityEngine.Debug.Log("ヘルプマスタの取得");
                        GetMstListInternal<HelpMstListRes, HelpMstRecord>(HelpUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.LoginBonusMst:
                    {
                        UnityEngine.Debug.Log("ログインボーナスマスタの取得");
                        GetMstListInternal<LoginBonusMstListRes, LoginBonusMstRecord>(LoginBonusUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.LoginBonusRewardMst:
                    {
                        UnityEngine.Debug.Log("ログインボーナスリワードマスタの取得");
                        GetMstListInternal<LoginBonusRewardMstListRes, LoginBonusRewardMstRecord>(LoginBonusRewardUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MissionMst:
                    {
                        UnityEngine.Debug.Log("ミッションマスタの取得");
                        GetMstListInternal<MissionMstListRes, MissionMstRecord>(MissionUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MissionTitleMst:
                    {
                        UnityEngine.Debug.Log("ミッションタイトルマスタの取得");
                        GetMstListInternal<MissionTitleMstListRes, MissionTitleMstRecord>(MissionTitleUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GachaMst:
                    {
                        UnityEngine.Debug.Log("ガチャマスタの取得");
                        GetMstListInternal<GachaMstListRes, GachaMstRecord>(GachaUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GachaPickupMst:
                    {
                        UnityEngine.Debug.Log("ガチャピックアップマスタの取得");
                        GetMstListInternal<GachaPickupMstListRes, GachaPickupMstRecord>(GachaPickupUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GachaSeriesMst:
                    {
                        UnityEngine.Debug.Log("ガチャシリーズマスタの取得");
                        GetMstListInternal<GachaSeriesMstListRes, GachaSeriesMstRecord>(GachaSeriesUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CharacterMst:
                    {
                        UnityEngine.Debug.Log("キャラクターマスタの取得");
                        GetMstListInternal<CharacterMstListRes, CharacterMstRecord>(CharacterUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CharacterAbilityMst:
                    {
                        UnityEngine.Debug.Log("キャラクターアビリティマスタの取得");
                        GetMstListInternal<CharacterAbilityMstListRes, CharacterAbilityMstRecord>(CharacterAbilityUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CardStoryMst:
                    {
                        UnityEngine.Debug.Log("装備ストーリーマスタの取得");
                        GetMstListInternal<CardStoryMstListRes, CardStoryMstRecord>(CardStoryUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CharacterStoryMst:
                    {
                        UnityEngine.Debug.Log("キャラクターストーリーマスタの取得");
                        GetMstListInternal<CharacterStoryMstListRes, CharacterStoryMstRecord>(CharacterStoryUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GachaSpecialRewardMst:
                    {
                        UnityEngine.Debug.Log("ガチャ報酬マスタの取得");
                        GetMstListInternal<GachaSpecialRewardMstListRes, GachaSpecialRewardMstRecord>(GachaSpecialRewardUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CharacterLevelUpExpMst:
                    {
                        UnityEngine.Debug.Log("キャラクターレベルアップ経験値マスタの取得");
                        GetMstListInternal<CharacterLevelUpExpMstRes, CharacterLevelUpExpMstRecord>(CharacterLevelUpExpUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ItemShopMst:
                    {
                        UnityEngine.Debug.Log("アイテムショップマスタの取得");
                        GetMstListInternal<ItemShopMstListRes, ItemShopMstRecord>(ItemShopUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ItemShopDetailMst:
                    {
                        UnityEngine.Debug.Log("アイテムショップ詳細マスタの取得");
                        GetMstListInternal<ItemShopDetailMstListRes, ItemShopDetailMstRecord>(ItemShopDetailUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ResourceFileMst:
                    {
                        UnityEngine.Debug.Log("リソースファイルマスタの取得");
                        GetMstListInternal<ResourceFileMstListRes, ResourceFileMstRecord>(ResourceFileUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.SetEffectSeriesMst:
                    {
                        UnityEngine.Debug.Log("防具セットの取得");
                        GetMstListInternal<SetEffectSeriesMstListRes, SetEffectSeriesMstRecord>(SetEffectSeriesUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.UltimateArtMethodMst:
                    {
                        UnityEngine.Debug.Log("神魔召喚　召喚方法マスタの取得");
                        GetMstListInternal<UltimateArtMethodMstListRes, UltimateArtMethodMstRecord>(UltimateArtMethodUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ChatStampMst:
                    {
                        UnityEngine.Debug.Log("チャットスタンプマスタの取得");
                        GetMstListInternal<ChatStampMstListRes, ChatStampMstRecord>(ChatStampUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.ProtectorSkillMst:
                    {
                        UnityEngine.Debug.Log("防具スキルマスタの取得");
                        GetMstListInternal<ProtectorSkillMstListRes, ProtectorSkillMstRecord>(ProtectorSkillUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GuildRoleMst:
                    {
                        UnityEngine.Debug.Log("ギルドロールマスタの取得");
                        GetMstListInternal<GuildRoleMstListRes, GuildRoleMstRecord>(GuildRoleUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.UserLevelupMst:
                    {
                        UnityEngine.Debug.Log("ユーザーLVアップマスタの取得");
                        GetMstListInternal<UserLevelupMstListRes, UserLevelupMstRecord>(UserLevelupUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.BannerMst:
                    {
                        UnityEngine.Debug.Log("バナーマスタの取得");
                        GetMstListInternal<BannerMstListRes, BannerMstRecord>(BannerUrl, GetClientVersion(mstTableId));
                    }
                    break;

                case MstTable.AliceQuestScenarioMst:
                    {
                        UnityEngine.Debug.Log("クエストシナリオマスタの取得");
                        GetMstListInternal<AliceQuestScenarioMstListRes, AliceQuestScenarioMstRecord>(AliceQuestScenarioUrl, GetClientVersion(mstTableId));
                    }
                    break;

				case MstTable.AliceQuestStoryMst:
                    {
                        UnityEngine.Debug.Log("クエストストーリーマスタの取得");
                        GetMstListInternal<AliceQuestStoryMstListRes, AliceQuestStoryMstRecord>(AliceQuestStoryUrl, GetClientVersion(mstTableId));
                    }
                    break;

                case MstTable.GachaSerifMst:
                    {
                        UnityEngine.Debug.Log("ガチャ台詞マスタの取得");
                        GetMstListInternal<GachaSerifMstListRes, GachaSerifMstRecord>(GachaSerifUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestBossStoryMst:
                    {
                        UnityEngine.Debug.Log("クエストボスストーリーマスタの取得");
                        GetMstListInternal<QuestBossStoryMstListRes, QuestBossStoryMstRecord>(QuestBossStoryUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.AliceQuestMapMst:
                    {
                        UnityEngine.Debug.Log("クエストマップマスタの取得");
                        GetMstListInternal<AliceQuestMapMstListRes, AliceQuestMapMstRecord>(QuestAliceQuestMapUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.AliceQuestAreaMst:
                    {
                        UnityEngine.Debug.Log("クエストエリアマスタの取得");
                        GetMstListInternal<AliceQuestAreaMstListRes, AliceQuestAreaMstRecord>(QuestAliceQuestAreaUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestStageMst:
                    {
                        UnityEngine.Debug.Log("クエストステージマスタの取得");
                        GetMstListInternal<QuestStageMstListRes, QuestStageMstRecord>(QuestStageUrl, GetClientVersion(mstTableId));
                    }
                    break;
                // The request is built exactly as for the other tables. The difference lies in the
                // database task of GetMstListInternal, which clears this table on every fetch.
                case MstTable.AliceQuestAreaGroupMst:
                    {
                        UnityEngine.Debug.Log("クエストエリアグループマスタの取得");
                        GetMstListInternal<AliceQuestAreaGroupMstListRes, AliceQuestAreaGroupMstRecord>(QuestAliceQuestAreaGroupUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestMissionMst:
                    {
                        UnityEngine.Debug.Log("クエストミッションマスタの取得");
                        GetMstListInternal<QuestMissionMstListRes, QuestMissionMstRecord>(QuestMissionUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestMissionRewardMst:
                    {
                        UnityEngine.Debug.Log("クエストミッションリワードマスタの取得");
                        GetMstListInternal<QuestMissionRewardMstListRes, QuestMissionRewardMstRecord>(QuestMissionRewardUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestStageRewardMst:
                    {
                        UnityEngine.Debug.Log("クエストステージ周回報酬マスタの取得");
                        GetMstListInternal<QuestStageRewardMstListRes, QuestStageRewardMstRecord>(QuestStageRewardUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.SetEffectSeriesGroupNameMst:
                    {
                        UnityEngine.Debug.Log("防具セットの名前の取得");
                        GetMstListInternal<SetEffectSeriesGroupNameMstListRes, SetEffectSeriesGroupNameMstRecord>(SetEffectSeriesGroupNameUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.EffectResourceNameMst:
                    {
                        UnityEngine.Debug.Log("クエストスキルエフェクトマスタの取得");
                        GetMstListInternal<EffectResourceNameMstListRes, EffectResourceNameMstRecord>(EffectResourceNameUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GvgRewardMst:
                    {
                        UnityEngine.Debug.Log("GvgRewardMstの取得");
                        GetMstListInternal<GvgRewardMstListRes, GvgRewardMstRecord>(GetGvgRewardMstListUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GachaBonusMst:
                    {
                        UnityEngine.Debug.Log("GachaBonusMstの取得");
                        GetMstListInternal<GachaBonusMstListRes, GachaBonusMstRecord>(GachaBonusMstListUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CleaningStoryMst:
                    {
                        UnityEngine.Debug.Log("オソウジ会話マスタの取得");
                        GetMstListInternal<CleaningStoryMstListRes, CleaningStoryMstRecord>(CleaningStoryMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.TipsMst:
                    {
                        UnityEngine.Debug.Log("ティップスマスタの取得");
                        GetMstListInternal<TipsMstListRes, TipsMstRecord>(TipsUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.CardEvolutionMst:
                    {
                        UnityEngine.Debug.Log("装備進化マスタの取得");
                        GetMstListInternal<CardEvolutionMstListRes, CardEvolutionMstRecord>(CardEvolutionUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestEnemyMst:
                    {
                        UnityEngine.Debug.Log("クエストエネミーマスタの取得");
                        GetMstListInternal<QuestEnemyMstListRes, QuestEnemyMstRecord>(QuestEnemyUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestScheduleMst:
                    {
                        UnityEngine.Debug.Log("クエストイベントスケジュールマスタの取得");
                        GetMstListInternal<QuestScheduleMstListRes, QuestScheduleMstRecord>(QuestScheduleUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.QuestCampaignMst:
                    {
                        UnityEngine.Debug.Log("クエストキャンペーンマスタの取得");
                        GetMstListInternal<QuestCampaignMstListRes, QuestCampaignMstRecord>(QuestCampaignUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.TutorialStoryMst:
                    {
                        UnityEngine.Debug.Log("チュートリアルストーリーマスタの取得");
                        GetMstListInternal<TutorialStoryMstListRes, TutorialStoryMstRecord>(TutorialStoryMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.BattleEffectMst:
                    {
                        UnityEngine.Debug.Log("バトルエフェクトマスタの取得");
                        GetMstListInternal<BattleEffectMstListRes, BattleEffectMstRecord>(BattleEffectMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.NavigatorTalkMst:
                    {
                        UnityEngine.Debug.Log("ナビゲータートークマスタの取得");
                        GetMstListInternal<NavigatorTalkMstListRes, NavigatorTalkMstRecord>(NavigatorTalkMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.NavigatorTalkStoryMst:
                    {
                        UnityEngine.Debug.Log("ナビゲータートークストーリーマスタの取得");
                        GetMstListInternal<NavigatorTalkStoryMstListRes, NavigatorTalkStoryMstRecord>(NavigatorTalkStoryMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.MovieResourceMst:
                    {
                        UnityEngine.Debug.Log("動画リソースマスタの取得");
                        GetMstListInternal<MovieResourceMstListRes, MovieResourceMstRecord>(MovieResourceMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.UserTitleMst:
                    {
                        UnityEngine.Debug.Log("個人称号マスタの取得");
                        GetMstListInternal<UserTitleMstListRes, UserTitleMstRecord>(UserTitleMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                case MstTable.GuildTitleMst:
                    {
                        UnityEngine.Debug.Log("ギルド称号マスタの取得");
                        GetMstListInternal<GuildTitleMstListRes, GuildTitleMstRecord>(GuildTitleMstUrl, GetClientVersion(mstTableId));
                    }
                    break;

                case MstTable.AssetBundleReplaceMst:
                    {
                        UnityEngine.Debug.Log("AssetBundle置換マスタの取得");
                        GetMstListInternal<AssetBundleReplaceMstListRes, AssetBundleReplaceMstRecord>(AssetBundleReplaceMstUrl, GetClientVersion(mstTableId));
                    }
                    break;
                // Uses the inline path literal shared with GetMstWWWLocal and getMstPath instead
                // of a constant.
                case MstTable.GameButtonDataList:
                    {
                        UnityEngine.Debug.Log("功能开关");
                        GetMstListInternal<GameButtonDataListRes, AG.Protocol.GameButtonDataRecord>("/api/mst/get_game_button_data_list", GetClientVersion(mstTableId));
                    }
                    break;
                // An id without a case, including an int that names no enum member, starts no
                // request and leaves connectionCount unchanged. For that reason onPostCallback
                // never runs for it and it cannot affect when onFinishGetAllMst fires; only the
                // per-table callback below is invoked.
                default:
                    {
                        UnityEngine.Debug.LogWarning("No such mstTable. mstTableId:" + mstTableId);
                        onFinishGetEachMst();
                    }
                    break;
            }
        }
        #endregion
        #region loadLocalMst

        /// <summary>
        /// Coroutine body that reads one bundled master file and queues it for registration in the
        /// local database. It produces no value; it only yields while the file loads, and it
        /// reports completion through callback.
        /// </summary>
        static IEnumerator loadLocalMst<ResponseType, RecordType>(string api, System.Action callback) where ResponseType : MstResBase where RecordType : RecordBase
        {
			// The endpoint path starts with a slash, so plain concatenation gives the base path
			// followed by /api/mst/...; for example, ItemUrl resolves to the base path plus
			// /api/mst/get_item_mst_list.
			string streamingAssetsPath = AG.AGUtil.GetStreamingAssetsPath ();
            string url =streamingAssetsPath + api;
            UnityEngine.WWW www = new UnityEngine.WWW(url);
            // Yielding the WWW suspends this coroutine until the load has finished or failed;
            // error and bytes are only read after that.
            yield return www;

            // A null error is taken to mean the bytes hold the whole file.
            if (www.error == null)
            {
                // The bytes must be MessagePack laid out as TelvonexResContainer<ResponseType>; a
                // new packer is created for each file.
                var packer = new ObjectPacker();
                // Unlike the server path, the container object itself is what gets registered
                // below, and isForceUpdate is never read here, so nothing is deleted before the
                // rows are written.
                var res = packer.Unpack<TelvonexResContainer<ResponseType>>(www.bytes);
                // The write is only queued. The coroutine continues at once and disposes the WWW,
                // while the queued task uses res, which was unpacked before this call.
                SQLiteAsync.AddTaskAndMainThreadCallback(
                    () =>
                    {
                        Aries.Common.AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                    },
                    () =>
                    {
                        // Runs on the main thread after the write. callback is also invoked in the
                        // database error branch and in the load error branch, so each of the three
                        // outcome branches written here resumes the caller once.
                        callback();
                    },
                    e =>
                    {
                        UnityEngine.Debug.LogError("loadLocalMst:::::" + e.ToString());
                        callback();
                    }
                );

            }
            else
            {
                UnityEngine.Debug.LogError("loadLocalMst::www:::" + www.error);
                callback();
            }
            // Releases the WWW once its bytes have been unpacked or its error logged; the database
            // task queued above may still be pending at this point.
            www.Dispose();
            www = null;
        }

        /// <summary>
        /// Seeds one table from its bundled file, but only when the local database has no version
        /// summary for that id. It must be run as a coroutine, because the nested loadLocalMst
        /// enumerator is driven only by the yield at the end. callback is passed to loadLocalMst,
        /// which invokes it after the write or after a failure.
        /// </summary>
        public static IEnumerator GetMstWWWLocal(int mstTableId, System.Action callback)
        {
            //自分のmasterのverを取得
            var clientMstVersion = GetClientVersion(mstTableId);
            // When the version summary table is empty, every lookup here returns null and each
            // known table is loaded from its bundled file.
            bool dontLoad = clientMstVersion != null; //cacheの場合は普通にAPI接続させる
            if (dontLoad)
            {
                // A table that already has a stored version summary skips the bundled copy and
                // resumes the caller immediately.
                callback();
                yield break;
            }

            // Each case below only creates the enumerator. Because loadLocalMst is an iterator, no
            // file is read and no callback runs until it is yielded after the switch.
            IEnumerator loadMst = null;
            switch ((MstTable)mstTableId)
            {
                // These cases mirror GetMstList one for one, using the same paths and type pairs,
                // except that they pass callback instead of a client version.
                case MstTable.ItemMst:
                    {
                        loadMst = loadLocalMst<ItemMstListRes, ItemMstRecord>(ItemUrl, callback);
                    }
                    break;
                case MstTable.JobMst:
                    {
                        loadMst = loadLocalMst<JobMstListRes, JobMstRecord>(JobUrl, callback);
                    }
                    break;
                case MstTable.ArtMst:
                    {
                        loadMst = loadLocalMst<ArtMstListRes, ArtMstRecord>(ArtUrl, callback);
                    }
                    break;
                case MstTable.MedalTradeGroupMst:
                    {
                        loadMst = loadLocalMst<MedalTradeGroupMstListRes, MedalTradeGroupMstRecord>(MedalTradeGroupUrl, callback);
                    }
                    break;
                case MstTable.MedalTradeSeriesMst:
                    {
                        loadMst = loadLocalMst<MedalTradeSeriesMstListRes, MedalTradeSeriesMstRecord>(MedalTradeSeriesUrl, callback);
                    }
                    break;
                case MstTable.MedalTradePickupMst:
                    {
                        loadMst = loadLocalMst<MedalTradePickupMstListRes, MedalTradePickupMstRecord>(MedalTradePickupUrl, callback);
                    }
                    break;
                case MstTable.MedalTradeMst:
                    {
                        loadMst = loadLocalMst<MedalTradeMstListRes, MedalTradeMstRecord>(MedalTradeUrl, callback);
                    }
                    break;
                case MstTable.CardMst:
                    {
                        loadMst = loadLocalMst<CardMstListRes, CardMstRecord>(CardUrl, callback);
                    }
                    break;
                case MstTable.CostumeMst:
                    {
                        loadMst = loadLocalMst<CostumeMstListRes, CostumeMstRecord>(CostumeUrl, callback);
                    }
                    break;
                case MstTable.SkillMst:
                    {
                        loadMst = loadLocalMst<SkillMstListRes, SkillMstRecord>(SkillUrl, callback);
                    }
                    break;
                case MstTable.HelpMst:
                    {
                        loadMst = loadLocalMst<HelpMstListRes, HelpMstRecord>(HelpUrl, callback);
                    }
                    break;
                case MstTable.LoginBonusMst:
                    {
                        loadMst = loadLocalMst<LoginBonusMstListRes, LoginBonusMstRecord>(LoginBonusUrl, callback);
                    }
                    break;
                case MstTable.LoginBonusRewardMst:
                    {
                        loadMst = loadLocalMst<LoginBonusRewardMstListRes, LoginBonusRewardMstRecord>(LoginBonusRewardUrl, callback);
                    }
                    break;
                case MstTable.MissionMst:
                    {
                        loadMst = loadLocalMst<MissionMstListRes, MissionMstRecord>(MissionUrl, callback);
                    }
                    break;
                case MstTable.MissionTitleMst:
                    {
                        loadMst = loadLocalMst<MissionTitleMstListRes, MissionTitleMstRecord>(MissionTitleUrl, callback);
                    }
                    break;
                case MstTable.GachaMst:
                    {
                        loadMst = loadLocalMst<GachaMstListRes, GachaMstRecord>(GachaUrl, callback);
                    }
                    break;
                case MstTable.GachaPickupMst:
                    {
                        loadMst = loadLocalMst<GachaPickupMstListRes, GachaPickupMstRecord>(GachaPickupUrl, callback);
                    }
                    break;
                case MstTable.GachaSeriesMst:
                    {
                        loadMst = loadLocalMst<GachaSeriesMstListRes, GachaSeriesMstRecord>(GachaSeriesUrl, callback);
                    }
                    break;
                case MstTable.CharacterMst:
                    {
                        loadMst = loadLocalMst<CharacterMstListRes, CharacterMstRecord>(CharacterUrl, callback);
                    }
                    break;
                case MstTable.CharacterAbilityMst:
                    {
                        loadMst = loadLocalMst<CharacterAbilityMstListRes, CharacterAbilityMstRecord>(CharacterAbilityUrl, callback);
                    }
                    break;
                case MstTable.CardStoryMst:
                    {
                        loadMst = loadLocalMst<CardStoryMstListRes, CardStoryMstRecord>(CardStoryUrl, callback);
                    }
                    break;
                case MstTable.CharacterStoryMst:
                    {
                        loadMst = loadLocalMst<CharacterStoryMstListRes, CharacterStoryMstRecord>(CharacterStoryUrl, callback);
                    }
                    break;
                case MstTable.GachaSpecialRewardMst:
                    {
                        loadMst = loadLocalMst<GachaSpecialRewardMstListRes, GachaSpecialRewardMstRecord>(GachaSpecialRewardUrl, callback);
                    }
                    break;
                case MstTable.CharacterLevelUpExpMst:
                    {
                        loadMst = loadLocalMst<CharacterLevelUpExpMstRes, CharacterLevelUpExpMstRecord>(CharacterLevelUpExpUrl, callback);
                    }
                    break;
                case MstTable.ItemShopMst:
                    {
                        loadMst = loadLocalMst<ItemShopMstListRes, ItemShopMstRecord>(ItemShopUrl, callback);
                    }
                    break;
                case MstTable.ItemShopDetailMst:
                    {
                        loadMst = loadLocalMst<ItemShopDetailMstListRes, ItemShopDetailMstRecord>(ItemShopDetailUrl, callback);
                    }
                    break;
                case MstTable.ResourceFileMst:
                    {
                        loadMst = loadLocalMst<ResourceFileMstListRes, ResourceFileMstRecord>(ResourceFileUrl, callback);
                    }
                    break;
                case MstTable.SetEffectSeriesMst:
                    {
                        loadMst = loadLocalMst<SetEffectSeriesMstListRes, SetEffectSeriesMstRecord>(SetEffectSeriesUrl, callback);
                    }
                    break;
                case MstTable.UltimateArtMethodMst:
                    {
                        loadMst = loadLocalMst<UltimateArtMethodMstListRes, UltimateArtMethodMstRecord>(UltimateArtMethodUrl, callback);
                    }
                    break;
                case MstTable.ChatStampMst:
                    {
                        loadMst = loadLocalMst<ChatStampMstListRes, ChatStampMstRecord>(ChatStampUrl, callback);
                    }
                    break;
                case MstTable.ProtectorSkillMst:
                    {
                        loadMst = loadLocalMst<ProtectorSkillMstListRes, ProtectorSkillMstRecord>(ProtectorSkillUrl, callback);
                    }
                    break;
                case MstTable.GuildRoleMst:
                    {
                        loadMst = loadLocalMst<GuildRoleMstListRes, GuildRoleMstRecord>(GuildRoleUrl, callback);
                    }
                    break;
                case MstTable.UserLevelupMst:
                    {
                        loadMst = loadLocalMst<UserLevelupMstListRes, UserLevelupMstRecord>(UserLevelupUrl, callback);
                    }
                    break;
                case MstTable.BannerMst:
                    {
                        loadMst = loadLocalMst<BannerMstListRes, BannerMstRecord>(BannerUrl, callback);
                    }
                    break;
                case MstTable.AliceQuestScenarioMst:
                    {
                        loadMst = loadLocalMst<AliceQuestScenarioMstListRes, AliceQuestScenarioMstRecord>(AliceQuestScenarioUrl, callback);
                    }
                    break;

				case MstTable.AliceQuestStoryMst:
                    {
                        loadMst = loadLocalMst<AliceQuestStoryMstListRes, AliceQuestStoryMstRecord>(AliceQuestStoryUrl, callback);
                    }
                    break;
                case MstTable.GachaSerifMst:
                    {
                        loadMst = loadLocalMst<GachaSerifMstListRes, GachaSerifMstRecord>(GachaSerifUrl, callback);
                    }
                    break;
                case MstTable.QuestBossStoryMst:
                    {
                        loadMst = loadLocalMst<QuestBossStoryMstListRes, QuestBossStoryMstRecord>(QuestBossStoryUrl, callback);
                    }
                    break;
                case MstTable.AliceQuestMapMst:
                    {
                        loadMst = loadLocalMst<AliceQuestMapMstListRes, AliceQuestMapMstRecord>(QuestAliceQuestMapUrl, callback);
                    }
                    break;
                case MstTable.AliceQuestAreaMst:
                    {
                        loadMst = loadLocalMst<AliceQuestAreaMstListRes, AliceQuestAreaMstRecord>(QuestAliceQuestAreaUrl, callback);
                    }
                    break;
                case MstTable.QuestStageMst:
                    {
                        loadMst = loadLocalMst<QuestStageMstListRes, QuestStageMstRecord>(QuestStageUrl, callback);
                    }
                    break;
                case MstTable.AliceQuestAreaGroupMst:
                    {
                        loadMst = loadLocalMst<AliceQuestAreaGroupMstListRes, AliceQuestAreaGroupMstRecord>(QuestAliceQuestAreaGroupUrl, callback);
                    }
                    break;
                case MstTable.QuestMissionMst:
                    {
                        loadMst = loadLocalMst<QuestMissionMstListRes, QuestMissionMstRecord>(QuestMissionUrl, callback);
                    }
                    break;
                case MstTable.QuestMissionRewardMst:
                    {
                        loadMst = loadLocalMst<QuestMissionRewardMstListRes, QuestMissionRewardMstRecord>(QuestMissionRewardUrl, callback);
                    }
                    break;
                case MstTable.QuestStageRewardMst:
                    {
                        loadMst = loadLocalMst<QuestStageRewardMstListRes, QuestStageRewardMstRecord>(QuestStageRewardUrl, callback);
                    }
                    break;
                case MstTable.SetEffectSeriesGroupNameMst:
                    {
                        loadMst = loadLocalMst<SetEffectSeriesGroupNameMstListRes, SetEffectSeriesGroupNameMstRecord>(SetEffectSeriesGroupNameUrl, callback);
                    }
                    break;
                case MstTable.EffectResourceNameMst:
                    {
                        loadMst = loadLocalMst<EffectResourceNameMstListRes, EffectResourceNameMstRecord>(EffectResourceNameUrl, callback);
                    }
                    break;
                case MstTable.GvgRewardMst:
                    {
                        loadMst = loadLocalMst<GvgRewardMstListRes, GvgRewardMstRecord>(GetGvgRewardMstListUrl, callback);
                    }
                    break;
                case MstTable.GachaBonusMst:
                    {
                        loadMst = loadLocalMst<GachaBonusMstListRes, GachaBonusMstRecord>(GachaBonusMstListUrl, callback);
                    }
                    break;
                case MstTable.CleaningStoryMst:
                    {
                        loadMst = loadLocalMst<CleaningStoryMstListRes, CleaningStoryMstRecord>(CleaningStoryMstUrl, callback);
                    }
                    break;
                case MstTable.TipsMst:
                    {
                        loadMst = loadLocalMst<TipsMstListRes, TipsMstRecord>(TipsUrl, callback);
                    }
                    break;
                case MstTable.CardEvolutionMst:
                    {
                        loadMst = loadLocalMst<CardEvolutionMstListRes, CardEvolutionMstRecord>(CardEvolutionUrl, callback);
                    }
                    break;
                case MstTable.QuestEnemyMst:
                    {
                        loadMst = loadLocalMst<QuestEnemyMstListRes, QuestEnemyMstRecord>(QuestEnemyUrl, callback);
                    }
                    break;
                case MstTable.QuestScheduleMst:
                    {
                        loadMst = loadLocalMst<QuestScheduleMstListRes, QuestScheduleMstRecord>(QuestScheduleUrl, callback);
                    }
                    break;
                case MstTable.QuestCampaignMst:
                    {
                        loadMst = loadLocalMst<QuestCampaignMstListRes, QuestCampaignMstRecord>(QuestCampaignUrl, callback);
                    }
                    break;
                case MstTable.TutorialStoryMst:
                    {
                        loadMst = loadLocalMst<TutorialStoryMstListRes, TutorialStoryMstRecord>(TutorialStoryMstUrl, callback);
                    }
                    break;
                case MstTable.BattleEffectMst:
                    {
                        loadMst = loadLocalMst<BattleEffectMstListRes, BattleEffectMstRecord>(BattleEffectMstUrl, callback);
                    }
                    break;
                case MstTable.NavigatorTalkMst:
                    {
                        loadMst = loadLocalMst<NavigatorTalkMstListRes, NavigatorTalkMstRecord>(NavigatorTalkMstUrl, callback);
                    }
                    break;
                case MstTable.NavigatorTalkStoryMst:
                    {
                        loadMst = loadLocalMst<NavigatorTalkStoryMstListRes, NavigatorTalkStoryMstRecord>(NavigatorTalkStoryMstUrl, callback);
                    }
                    break;
                case MstTable.MovieResourceMst:
                    {
                        loadMst = loadLocalMst<MovieResourceMstListRes, MovieResourceMstRecord>(MovieResourceMstUrl, callback);
                    }
                    break;
                case MstTable.UserTitleMst:
                    {
                        loadMst = loadLocalMst<UserTitleMstListRes, UserTitleMstRecord>(UserTitleMstUrl, callback);
                    }
                    break;

                case MstTable.GuildTitleMst:
                    {
                        loadMst = loadLocalMst<GuildTitleMstListRes, GuildTitleMstRecord>(GuildTitleMstUrl, callback);
                    }
                    break;

                case MstTable.AssetBundleReplaceMst:
                    {
                        loadMst = loadLocalMst<AssetBundleReplaceMstListRes, AssetBundleReplaceMstRecord>(AssetBundleReplaceMstUrl, callback);
                    }
                    break;

                // Same inline path literal as in GetMstList and getMstPath.
                case MstTable.GameButtonDataList:
                    {
                        loadMst = loadLocalMst<GameButtonDataListRes, AG.Protocol.GameButtonDataRecord>("/api/mst/get_game_button_data_list", callback);
                    }
                    break;

                default:
                    yield break;
            }
            // In a Unity coroutine, yielding an IEnumerator runs it as a nested coroutine. This
            // method therefore ends once loadLocalMst has loaded the file and queued the write,
            // not once the write itself is done; callback marks that point.
            yield return loadMst;
        }
        #endregion


        /// <summary>
        /// Maps a table id to the same path the two switches above use, both for posting and for
        /// locating bundled files. Unknown ids return string.Empty, so an empty result marks an id
        /// that has no path.
        /// </summary>
        public static string getMstPath(int id)
		{
			switch((MstTable)id)
			{
				// The order of the cases follows GetMstList rather than the enum values; only the
				// value-to-path pairs matter.
				case MstTable.ItemMst:
					return ItemUrl;
				case MstTable.JobMst:
					return JobUrl;
				case MstTable.ArtMst:
					return ArtUrl;
				case MstTable.MedalTradeGroupMst:
					return MedalTradeGroupUrl;
				case MstTable.MedalTradeSeriesMst:
					return MedalTradeSeriesUrl;
				case MstTable.MedalTradePickupMst:
					return MedalTradePickupUrl;
				case MstTable.MedalTradeMst:
					return MedalTradeUrl;
				case MstTable.CardMst:
					return CardUrl;
				case MstTable.CostumeMst:
					return CostumeUrl;
				case MstTable.SkillMst:
					return SkillUrl;
				case MstTable.HelpMst:
					return HelpUrl;
				case MstTable.LoginBonusMst:
					return LoginBonusUrl;
				case MstTable.LoginBonusRewardMst:
					return LoginBonusRewardUrl;
				case MstTable.MissionMst:
					return MissionUrl;
				case MstTable.MissionTitleMst:
					return MissionTitleUrl;
				case MstTable.GachaMst:
					return GachaUrl;
				case MstTable.GachaPickupMst:
					return GachaPickupUrl;
				case MstTable.GachaSeriesMst:
					return GachaSeriesUrl;
				case MstTable.CharacterMst:
					return CharacterUrl;
				case MstTable.CharacterAbilityMst:
					return CharacterAbilityUrl;
				case MstTable.CardStoryMst:
					return CardStoryUrl;
				case MstTable.CharacterStoryMst:
					return CharacterStoryUrl;
				case MstTable.GachaSpecialRewardMst:
					return GachaSpecialRewardUrl;
				case MstTable.CharacterLevelUpExpMst:
					return CharacterLevelUpExpUrl;
				case MstTable.ItemShopMst:
					return ItemShopUrl;
				case MstTable.ItemShopDetailMst:
					return ItemShopDetailUrl;
				case MstTable.ResourceFileMst:
					return ResourceFileUrl;
				case MstTable.SetEffectSeriesMst:
					return SetEffectSeriesUrl;
				case MstTable.UltimateArtMethodMst:
					return UltimateArtMethodUrl;
				case MstTable.ChatStampMst:
					return ChatStampUrl;
				case MstTable.ProtectorSkillMst:
					return ProtectorSkillUrl;
				case MstTable.GuildRoleMst:
					return GuildRoleUrl;
				case MstTable.UserLevelupMst:
					return UserLevelupUrl;
				case MstTable.BannerMst:
					return BannerUrl;
				case MstTable.AliceQuestScenarioMst:
					return AliceQuestScenarioUrl;
				case MstTable.AliceQuestStoryMst:
					return AliceQuestStoryUrl;
				case MstTable.GachaSerifMst:
					return GachaSerifUrl;
				case MstTable.QuestBossStoryMst:
					return QuestBossStoryUrl;
				case MstTable.AliceQuestMapMst:
					return QuestAliceQuestMapUrl;
				case MstTable.AliceQuestAreaMst:
					return QuestAliceQuestAreaUrl;
				case MstTable.QuestStageMst:
					return QuestStageUrl;
				case MstTable.AliceQuestAreaGroupMst:
					return QuestAliceQuestAreaGroupUrl;
				case MstTable.QuestMissionMst:
					return QuestMissionUrl;
				case MstTable.QuestMissionRewardMst:
					return QuestMissionRewardUrl;
				case MstTable.QuestStageRewardMst:
					return QuestStageRewardUrl;
				case MstTable.SetEffectSeriesGroupNameMst:
					return SetEffectSeriesGroupNameUrl;
				case MstTable.EffectResourceNameMst:
					return EffectResourceNameUrl;
				case MstTable.GvgRewardMst:
					return GetGvgRewardMstListUrl;
				case MstTable.GachaBonusMst:
					return GachaBonusMstListUrl;
				case MstTable.CleaningStoryMst:
					return CleaningStoryMstUrl;
				case MstTable.TipsMst:
					return TipsUrl;
				case MstTable.CardEvolutionMst:
					return CardEvolutionUrl;
				case MstTable.QuestEnemyMst:
					return QuestEnemyUrl;
				case MstTable.QuestScheduleMst:
					return QuestScheduleUrl;
				case MstTable.QuestCampaignMst:
					return QuestCampaignUrl;
				case MstTable.TutorialStoryMst:
					return TutorialStoryMstUrl;
				case MstTable.BattleEffectMst:
					return BattleEffectMstUrl;
				case MstTable.NavigatorTalkMst:
					return NavigatorTalkMstUrl;
				case MstTable.NavigatorTalkStoryMst:
					return NavigatorTalkStoryMstUrl;
				case MstTable.MovieResourceMst:
					return MovieResourceMstUrl;
				case MstTable.UserTitleMst:
					return UserTitleMstUrl;
                case MstTable.GuildTitleMst:
                    return GuildTitleMstUrl;
                case MstTable.AssetBundleReplaceMst:
					return AssetBundleReplaceMstUrl;
				// Third copy of the inline path for this id; it must match the other two.
				case MstTable.GameButtonDataList:
					return "/api/mst/get_game_button_data_list";
				default:
					return string.Empty;
			}
		}



    #region dbReq

    /// <summary>
    /// connectionが行われている場合はtrue、
    /// failかsuccessが１つ以上の場合は処理中であることを想定
    /// それ以外はfalse
    /// </summary>
    public static bool IsConnection()
        {
            // Only connectionCount is read. It becomes true as soon as GetMstListInternal starts a
            // request, before any response arrives, and becomes false when onPostCallback resets
            // the counters after the last request of the round reports.
            return connectionCount > 0;
        }

        /// <summary>
        /// Reads the stored version summary whose mstTableId equals the given id. FirstOrDefault
        /// returns null when none exists; MstReq then carries null to the server, and
        /// GetMstWWWLocal treats null as the signal to load the bundled file. If several records
        /// match, the first one in the order GetDataSync returns them is used.
        /// </summary>
        public static MstVersionSummaryRecord GetClientVersion(int mstTableId)
        {
            return Aries.Common.AriesSingleton<Rdb>.Instance.GetDataSync<MstVersionSummaryRecord>(record =>
                record.mstTableId == mstTableId)
                .FirstOrDefault();
        }


        #endregion


        #region create_req
        /// <summary>
        /// Starts one table fetch: counts it, posts the client version, and wires two handlers. The
        /// success handler queues the database write and then counts a success or an error
        /// depending on how the write ends; the HTTP error handler counts an error. Every path ends
        /// in onPostCallback, which decides whether the round is complete.
        /// </summary>
        private static void GetMstListInternal<ResponseType, RecordType>(string url, MstVersionSummaryRecord clientMstVersion)
            where ResponseType : MstResBase
            where RecordType : RecordBase
        {
            // Incremented before the POST so the request is already outstanding when any earlier
            // request reports. For example, three GetMstList calls in a row raise this to 3 before
            // any callback runs.
            connectionCount++;

            // Runs when the server answers successfully. The response is not written here; it is
            // handed to SQLiteAsync, whose second delegate runs on the main thread after the write
            // and whose third runs if the write throws.
            var onCompleted = new Action<ResponseType>((res =>
            {
                SQLiteAsync.AddTaskAndMainThreadCallback(
                    () =>
                    {
                        // Matched by runtime type, so this table is emptied on every fetch even
                        // when the server leaves isForceUpdate false.
                        var isAliceQuestAreaGroupMst = false;
                        if (res is AliceQuestAreaGroupMstListRes) isAliceQuestAreaGroupMst = true;
                        if (res.isForceUpdate || isAliceQuestAreaGroupMst)
                        {
                            UnityEngine.Debug.Log("Master Data Force Update:" + typeof(RecordType).Name);
                            // Deletes every stored row of RecordType before registration, so after
                            // the write the table holds only what this response supplied.
                            Aries.Common.AriesSingleton<Rdb>.Instance.
                                DeleteAll<RecordType>();
                        }
                        // The whole response object is passed, whereas loadLocalMst passes the
                        // unpacked container instead.
                        Aries.Common.AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

                    },
                    () =>
                    {
                        // Counted only after the write has completed, so onFinishGetAllMst cannot
                        // fire while the write for a successful response is still pending.
                        apiSuccessCount++;
                        // The per-table callback runs before onPostCallback, so for the last table
                        // of a round its per-table handler runs before the all-finished handler.
                        if (onFinishGetEachMst != null) onFinishGetEachMst();
                        onPostCallback<ResponseType, RecordType>();
                    },
                    e =>
                    {
                        // A write failure counts as an error for the round, just like an HTTP
                        // failure, and the per-table callback is skipped.
                        UnityEngine.Debug.LogException(e);
                        apiErrorCount++;
                        onPostCallback<ResponseType, RecordType>();
                    }
                );

            }));

            // Handles a failed request. The error list is not inspected; the failure is only
            // counted so the round can still complete.
            var onError = new Action<IEnumerable<TelvonexResError>>(err =>
            {
                apiErrorCount++;
                onPostCallback<ResponseType, RecordType>();
            });

            var req = new MstReq();
            // A null clientMstVersion, meaning no local record exists, is sent unchanged in the
            // request body.
            req.mstVersionSummary = clientMstVersion;
            AppMsgPackDataApi.Post(url, req, onCompleted, onError, false);
        }


        #endregion


        /// <summary>
        /// The type parameters are not used in the body; the method only checks whether every
        /// started request has reported. For example, with connectionCount at 3, results of
        /// success, error and success give sums of 1, 2 and 3, and only the third equals 3, so the
        /// counters drop to 0 and onFinishGetAllMst runs once. All requests of a round must be
        /// started before any result is processed: a request that finishes while it is the only one
        /// started already makes the sums equal and closes the round.
        /// </summary>
        private static void onPostCallback<ResponseType, RecordType>() where ResponseType : MstResBase where RecordType : RecordBase
        {
            if (apiSuccessCount + apiErrorCount == connectionCount)
            {
                UnityEngine.Debug.Log("all connection finished");
                // The counters are reset before the handler runs, so a handler that starts a new
                // round with GetMstList begins counting from zero.
                connectionCount = 0;
                apiSuccessCount = 0;
                apiErrorCount = 0;

                if (onFinishGetAllMst != null) onFinishGetAllMst();
            }
        }
    }
}
