/*
 * Passes received chat message lists on to whichever battle controllers have been assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using Aries.Chat;
using Alice.Controller;
using Alice.Controller.GvgBattle;
using Alice.Controller.QuestBattle;

namespace Alice.Controller.Chat
{
	public class BattleChatMessageListener : BaseMessageListener
	{
		public GvgBattleController      battleController;
		public QuestBattleController    questController;

		/// <summary>
		/// Each assigned controller gets the same room id and list, the Gvg battle one first;
		/// unassigned ones are skipped.
		/// </summary>
		public override void OnGetMessageList(int roomId, List<Message> messageList)
		{
			Debug.Log("OnGetMessageList");
            
			// コントローラーのメソッドを呼び出す
			if (battleController != null)
				battleController.OnGetMessageList(roomId, messageList);
            
			if (questController != null)
				questController.OnGetMessageList(roomId, messageList);
		}

	}
}
