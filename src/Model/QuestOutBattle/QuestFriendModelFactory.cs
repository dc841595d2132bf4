/*
 * Builds QuestFriendModel objects from friend data. Create asks UserQuestDataModelRepository
 * whether the user id is set to join and looks up the character master by CharacterMstId. The
 * record-array CreateList first turns records into data models through QuestFriendDataModelFactory
 * and then runs the list overload, so a null or empty array gives an empty list.
 */
using System.Collections.Generic;
using Aries.Common;
using Alice.Model.Character;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
	public class QuestFriendModelFactory : AriesSingleton<QuestFriendModelFactory>
	{
		public QuestFriendModelFactory ()
		{
		}

		public QuestFriendModel Create(QuestFriendDataModel questFriendDataModel)
		{
			// The join flag is read once here, so later changes in UserQuestDataModelRepository do
			// not update models already built.
			var hasSetJoinFriend = AriesSingleton<UserQuestDataModelRepository>.Instance.IsJoinFriendByUserId(questFriendDataModel.UserId);
			var characterMstModel = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId (questFriendDataModel.CharacterMstId);

			return new QuestFriendModel (questFriendDataModel, hasSetJoinFriend, characterMstModel);
		}

		public List<QuestFriendModel> CreateList(List<QuestFriendDataModel> questFriendDataModelList)
		{
			var retList = new List<QuestFriendModel> ();

			foreach (QuestFriendDataModel questFriendDataModel in questFriendDataModelList) {
				retList.Add (AriesSingleton<QuestFriendModelFactory>.Instance.Create (questFriendDataModel));
			}

			return retList;
		}

		public List<QuestFriendModel> CreateList(QuestFriendRecord[] questFriendRecordList)
		{
			var friendModelList = AriesSingleton<QuestFriendDataModelFactory>.Instance.CreateList (questFriendRecordList);
			return CreateList (friendModelList);
		}
	}
}
