/*
 * Friend selection button. Set stores the QuestFriendModel for this row, and Execute passes that
 * stored model to the handler's OnClickSelectJoinFriendButton; until Set runs, the model passed is
 * null.
 */
using UnityEngine;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
	//選択解除ボタン
    public class QuestSelectJoinFriendButton : BaseButton<IQuestFriendSelectEventHandller>
    {
        
		QuestFriendModel questFriendModel;

		public override void Execute(IQuestFriendSelectEventHandller controller)
		{
			controller.OnClickSelectJoinFriendButton(questFriendModel);
		}

		/// <summary>
		/// 設定.
		/// </summary>
		/// <param name="questFriendModel">Quest friend model.</param>
        public void Set(QuestFriendModel questFriendModel)
        {
			this.questFriendModel = questFriendModel;
        }
        

    }
}
