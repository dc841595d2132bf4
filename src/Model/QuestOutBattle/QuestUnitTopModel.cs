/*
 * Holds three lists of joinable stages, one each for the random, friend and guild member tabs,
 * plus the active tab. The tab-dependent members (current list, join status, empty-list text,
 * stage lookup and list replacement) switch on Tab, so SetTab changes what each of them returns.
 * ExistsStageByTabType checks any tab's list without changing Tab. The static ConvertTabToJoinType
 * maps each tab to its matching join status and falls back to Disable.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    public class QuestUnitTopModel
    {
        /// <summary>
        /// The lists are stored as passed, with no copy or null check; a null list throws when its
        /// tab is counted or searched.
        /// </summary>
        private List<QuestJoinStageModel> stageModelAsRandomList;       // ランダムで表示されるステージ表示
        private List<QuestJoinStageModel> stageModelAsFriendList;       // フレンドに参加したステージ表示
        private List<QuestJoinStageModel> stageModelAsGuildMemberList;  // ギルド員に参加したステージ表示

        public QuestUnitTopModel(TabType tabType,
                                List<QuestJoinStageModel> stageModelAsRandomList,
                                List<QuestJoinStageModel> stageModelAsFriendList,
                                List<QuestJoinStageModel> stageModelAsGuildMemberList)
        {
            Tab = tabType;
            this.stageModelAsRandomList = stageModelAsRandomList;
            this.stageModelAsFriendList = stageModelAsFriendList;
            this.stageModelAsGuildMemberList = stageModelAsGuildMemberList;
        }

        /// <summary>
        /// Random is 0 and the others follow as 1 and 2; any other cast value reaches each switch's
        /// default branch.
        /// </summary>
        public enum TabType
        {
            Random = 0,     // ランダム
            Friend,         // フレンド
            GuildMember,    // ギルドメンバー
        }

        public TabType Tab { get; private set; }

        public List<QuestJoinStageModel> QuestJoinStageModelList
        {
            get
            {
                switch (Tab)
                {
                    case TabType.Random:
                        return stageModelAsRandomList;
                    case TabType.Friend:
                        return stageModelAsFriendList;
                    case TabType.GuildMember:
                        return stageModelAsGuildMemberList;
                    default:
                        // A new empty list is returned on every call for an unknown tab, so
                        // changes to it are not kept.
                        return new List<QuestJoinStageModel>();
                }
            }
        }

        public QuestJoinStatus JoinStatus
        {
            get { return ConvertTabToJoinType(Tab); }
        }

        public static QuestJoinStatus ConvertTabToJoinType(TabType tabType)
        {
            switch (tabType)
            {
                case TabType.Random:
                    return QuestJoinStatus.Anyone;
                case TabType.Friend:
                    return QuestJoinStatus.Friend;
                case TabType.GuildMember:
                    return QuestJoinStatus.GuildMember;
                default:
                    // Fallback for any tab value outside the three members.
                    return QuestJoinStatus.Disable;
            }
        }

        public string NotListJoinText
        {
            get
            {
                switch (Tab)
                {
                    case TabType.Random:
                        return QuestOutBattleDefine.notListJoinTextAsNotFoundPlayer;
                    case TabType.Friend:
                        return QuestOutBattleDefine.notListJoinTextAsNotFoundFriend;
                    case TabType.GuildMember:
                        return QuestOutBattleDefine.notListJoinTextAsNotFoundGuildMember;
                    default:
                        return string.Empty;
                }
            }
        }

        public bool ExistsStage
        {
            get
            {
                // Reads only the active tab's list; ExistsStageByTabType checks another tab
                // without switching.
                return QuestJoinStageModelList.Count > 0;
            }
        }

        /// <summary>そのタブにおいてクエストに参加できるステージがあるかどうかを判定する</summary>
        /// <param name="tabType">判定を行いたいタブ</param>
        public bool ExistsStageByTabType(TabType tabType)
        {
            switch (tabType)
            {
                case TabType.Random:
                    return stageModelAsRandomList.Count > 0;
                case TabType.Friend:
                    return stageModelAsFriendList.Count > 0;
                case TabType.GuildMember:
                    return stageModelAsGuildMemberList.Count > 0;
                default:
                    return false;
            }
        }

        public void SetTab(TabType tabType)
        {
            Tab = tabType;
        }

        public QuestJoinStageModel GetQuestJoinStageModelByQuestDataId(int questDataId)
        {
            // Searches only the active tab's list. It returns null when nothing matches, and the
            // first match wins if IDs repeat.
            return QuestJoinStageModelList
                .Where(model => model.QuestJoinStageDataModel.QuestDataId == questDataId)
                .FirstOrDefault();
        }

        public void SetQuestJoinStageModelList(List<QuestJoinStageModel> questJoinStageModelList)
        {
            // Replaces only the active tab's list; for a tab value outside the three members the
            // call does nothing.
            switch (Tab)
            {
                case TabType.Random:
                    stageModelAsRandomList = questJoinStageModelList;
                    break;
                case TabType.Friend:
                    stageModelAsFriendList = questJoinStageModelList;
                    break;
                case TabType.GuildMember:
                    stageModelAsGuildMemberList = questJoinStageModelList;
                    break;
            }
        }
    }
}
