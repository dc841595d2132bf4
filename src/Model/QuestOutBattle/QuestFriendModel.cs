/*
 * Combines a friend's data model with the matching character master model and a join flag.
 * ResourceName and AssetBundleName read through to the character model, so that model must be
 * non-null for them to work. The join flag starts from the constructor value and changes only
 * through ToggleJoinFriend.
 */
using Alice.Model.Character;

namespace Alice.Model.QuestOutBattle
{
	public class QuestFriendModel
	{
		public QuestFriendModel (QuestFriendDataModel questFriendDataModel, bool hasSetJoinFriend, CharacterMstModel characterMstModel)
		{
			HasSetJoinFriend = hasSetJoinFriend;
			this.QuestFriendDataModel = questFriendDataModel;
			CharacterMstModel = characterMstModel;
		}

		public bool HasSetJoinFriend { get; private set; }

		public QuestFriendDataModel QuestFriendDataModel { get; private set; }

		public CharacterMstModel CharacterMstModel { get; private set; }

		public string ResourceName {
			get {
				return CharacterMstModel.ResourceName;
			}
		}

		public string AssetBundleName {
			get {
				return CharacterMstModel.AssetBundleName;
			}
		}

		/// <summary>
		/// This replaces only the data model. CharacterMstModel and HasSetJoinFriend stay as they
		/// were, even if the new data names another character.
		/// </summary>
		public void SetQuestFriendDataModel(QuestFriendDataModel questFriendDataModel)
		{
			this.QuestFriendDataModel = questFriendDataModel;
		}

		public void ToggleJoinFriend ()
		{
			this.HasSetJoinFriend = !this.HasSetJoinFriend;
		}
	}
}
