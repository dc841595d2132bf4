/*
 * Stores and reads friend records in the local Rdb store. GetAll builds data models from every
 * stored record. UpdateByRecordList and UpdateByModelList replace the whole table: they delete all
 * records and then register the new ones. UpdateByDataModel registers a single converted record.
 * The conversion copies each field the data model exposes into a new QuestFriendRecord.
 */
using Aries.Common;
using System.Collections.Generic;
using RenvaNix.Core.Local;
using System.Linq;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
	public class QuestFriendDataModelRepository : AriesSingleton<QuestFriendDataModelRepository>
	{
		public QuestFriendDataModelRepository ()
		{
		}

		public List<QuestFriendDataModel> GetAll ()
		{
			// The records are made into a list before conversion, and each call produces new model
			// objects.
			var questFriendRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestFriendRecord> ().ToList ();
			return questFriendRecordList.Select (x => AriesSingleton<QuestFriendDataModelFactory>.Instance.Create (x)).ToList ();
		}

		public void UpdateByDataModel(QuestFriendDataModel questFriendDataModel)
		{
			var record = ConvertModelToRecord (questFriendDataModel);
			AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB (record);
		}

		public void UpdateByRecordList(QuestFriendRecord[] list)
		{
			// Clearing first removes any friend that is not in the new list, and an empty array
			// leaves the table empty.
			DeleteAll ();
			AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB (list);
		}

		public void UpdateByModelList(List<QuestFriendModel> questFriendModelList)
		{
			var recordList = new List<QuestFriendRecord> ();
			foreach (var questFriendModel in questFriendModelList) {
				// Only the inner data model is saved; the HasSetJoinFriend flag and the character
				// master model of each QuestFriendModel are not stored.
				recordList.Add (ConvertModelToRecord (questFriendModel.QuestFriendDataModel));
			}

			UpdateByRecordList (recordList.ToArray ());
		}

		public void DeleteAll ()
		{
			AriesSingleton<Rdb>.Instance.DeleteAll<QuestFriendRecord> ();
		}

		public void DeleteByUserId (int userId)
		{
			AriesSingleton<Rdb>.Instance.Delete<QuestFriendRecord> (userId);
		}

		private QuestFriendRecord ConvertModelToRecord(QuestFriendDataModel model)
		{
			var record = new QuestFriendRecord ();
			record.userId = model.UserId;
			// UserType is cast back to int, so an unnamed enum value comes out as the same number
			// it went in as.
			record.userType = (int)model.UserType;
			record.name = model.Name;
			record.characterMstId = model.CharacterMstId;
			record.characterLevel = model.CharacterLevel;
			record.leaderCardMstId = model.LeaderCardMstId;
			record.level = model.Level;
			record.jobRoleType = model.JobRoleType;
			record.totalPower = model.TotalPower;
			record.fireCardNum = model.FireCardNum;
			record.waterCardNum = model.WaterCardNum;
			record.windCardNum = model.WindCardNum;
			record.lastAccessTime = model.LastAccessTime;
			record.relationship = model.Relationship;
			record.isGuild = model.IsGuild;

			return record;
		}
	}
}
