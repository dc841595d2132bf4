/*
 * Holds a room name, description, picked user ids and a Text component for the group-name input
 * flow.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Aries.Chat;


namespace Alice.View.Chat
{
	public class GroupNameInputData
	{
		public string roomName;
		public string description;
		public List<int> userIdList;
		public Text groupNameText;   //rename用に使う
	}
}
