/*
 * A menu popup whose Setup shows or hides the button for notifying guild members.
 */
using Alice.View.Common;
using Alice.View.Character;
using Alice.Data.Character;

using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler;

namespace Alice.View.GvgBattle {
	public class GvgBattleMenuPopupView : PopupView
	{
		[SerializeField]
		private Button notifyToGuildMemberButton;

		public void Setup(bool isEnableNotify)
		{
			notifyToGuildMemberButton.gameObject.SetActive(isEnableNotify);
		}
	}
}
