/*
 * Holds the friend list and the join-permission setting for the player's quest party. The setting
 * starts from the stored join status of the player's own quest data. SetViewType writes a changed
 * setting back to that data and flags the stored join-friend setting as modified. Two private
 * switches translate between the view's enum and the stored status enum.
 */
using System.Collections.Generic;
using Alice.Config;
using Aries.Common;
using Alice.View.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
	public class QuestSetUnitInfoModel
	{
		public QuestSetUnitInfoModel(List<QuestFriendModel> questFriendModelList)
		{
			this.QuestFriendModelList = questFriendModelList;
			// Uses the repository's current own data, so the initial view type matches whatever
			// status is stored at construction time.
			ViewType = CovnertJoinStatusToViewType(this.UserQuestDataModel.JoinStatus);
		}

		public List<QuestFriendModel> QuestFriendModelList
		{
			get;
			private set;
		}

		public QuestSetUnitInfoViewType ViewType
		{
			get;
			private set;
		}

		public UserQuestDataModel UserQuestDataModel
		{
			get
			{
				// Not cached: every access asks the repository again.
				return AriesSingleton<UserQuestDataModelRepository>.Instance.GetOwnData();
			}
		}

		public bool ExitsJoinFriend
		{
			get
			{
				// True when at least one friend is in the list.
				return QuestFriendModelList.Count > 0;
			}
		}
		public void SetViewType(QuestSetUnitInfoViewType viewType)
		{
			// The local view type, the stored join status and the stored modification flag are
			// updated together in this order.
			ViewType = viewType;
			AriesSingleton<UserQuestDataModelRepository>.Instance.SetJoinStatus(CovnertViewTypeToJoinStatus(viewType));
			AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetJoinFriendSettingStatusType(QuestUserStoredDataModel.JoinFriendSettingStatusType.Modify);
		}

		/// <summary>
		/// Each of the five statuses maps to the view type of the same name. Any other value falls
		/// back to Anyone.
		/// </summary>
		QuestSetUnitInfoViewType CovnertJoinStatusToViewType(QuestJoinStatus questJoinStatus)
		{
			switch(questJoinStatus)
			{
				case QuestJoinStatus.Anyone:
					return QuestSetUnitInfoViewType.Anyone;
				case QuestJoinStatus.Friend:
					return QuestSetUnitInfoViewType.Friend;
				case QuestJoinStatus.GuildMember:
					return QuestSetUnitInfoViewType.GuildMember;
				case QuestJoinStatus.SpecificFriend:
					return QuestSetUnitInfoViewType.SpecificFriend;
				case QuestJoinStatus.GuildMemberAndFriend:
					return QuestSetUnitInfoViewType.GuildMemberAndFriend;
			}
			return QuestSetUnitInfoViewType.Anyone;
		}

		/// <summary>
		/// This is the inverse of the mapping above, so a value converted one way and back comes
		/// out unchanged. Unlisted values again fall back to Anyone.
		/// </summary>
		QuestJoinStatus CovnertViewTypeToJoinStatus(QuestSetUnitInfoViewType viewType)
		{
			switch(viewType)
			{
				case QuestSetUnitInfoViewType.Anyone:
					return QuestJoinStatus.Anyone;
				case QuestSetUnitInfoViewType.Friend:
					return QuestJoinStatus.Friend;
				case QuestSetUnitInfoViewType.GuildMember:
					return QuestJoinStatus.GuildMember;
				case QuestSetUnitInfoViewType.SpecificFriend:
					return QuestJoinStatus.SpecificFriend;
				case QuestSetUnitInfoViewType.GuildMemberAndFriend:
					return QuestJoinStatus.GuildMemberAndFriend;
			}
			return QuestJoinStatus.Anyone;
		}
	}
}
