using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	/// <summary>
	/// Confirm popup for removing a member. The caller builds the whole message.
	/// </summary>
	public class GuildMemberListRemoveConfirmPopupParts : PopupView
	{
//PopUp：ギルドメンバー一覧：ギルドメンバー一覧テキスト
		[SerializeField] Text guildMemberListRemoveConfirmValueText;

		bool isGuildMemberListRemoveConfirmValueSet;

		void Start ()
		{
			// Fills the text at startup so the popup is not blank, unless the caller has already set it.
			if (!isGuildMemberListRemoveConfirmValueSet) {
				SetGuildMemberListRemoveConfirmValueText ("將【無意義字串】除名。\n確定嗎？");
			}
		}

		public void SetGuildMemberListRemoveConfirmValueText (string guildMemberListRemoveConfirmValueString)
		{
			// A null message leaves the previous text in place.
			if (guildMemberListRemoveConfirmValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			guildMemberListRemoveConfirmValueText.text = guildMemberListRemoveConfirmValueString;
			isGuildMemberListRemoveConfirmValueSet = true;
		}
	}
}
