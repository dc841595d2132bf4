using Alice.View.Character;
using Alice.View.Common;

namespace Alice.Manager.QuestBattle
{
	/// <summary>
	/// One character placed on the quest battle stage, with its rank and the views that draw it.
	/// </summary>
	public class QuestStageCharacterData
	{
		public int userId;
		public int memberRank;
		public QuestCharacterActionView characterAction;
		public QuestCharacterStatusUiView characterStatus;
	}
}
