using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	/// <summary>
	/// Confirm popup for leaving the guild. The caller supplies the whole message.
	/// </summary>
	public class GuildMemberListWithdrawaConfirmPopupParts : PopupView
	{
//PopUp：ギルドメンバー一覧：ギルドメンバー一覧テキスト
		[SerializeField] Text guildMemberListWithdrawaConfirmValueText;

		private bool confirmValueTextSet;

		void Start ()
		{
			// Fills the text at startup so the popup is not blank, unless a message was already set.
			if (!confirmValueTextSet) {
				SetGuildMemberListWithdrawaConfirmValueText ("退出【無意義字串】。\n確定嗎？");
			}
		}

		public void SetGuildMemberListWithdrawaConfirmValueText (string guildMemberListWithdrawaConfirmValueString)
		{
			// A null message leaves the previous text in place.
			if (guildMemberListWithdrawaConfirmValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			guildMemberListWithdrawaConfirmValueText.text = guildMemberListWithdrawaConfirmValueString;
			confirmValueTextSet = true;
		}
	}
}
